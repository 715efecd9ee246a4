/*
 * Keeps two stacks of steps for drawing panels. PushUndo records the state before a change; Undo
 * pops a step, applies it to the panel and pushes the state it replaced onto the redo stack, and
 * Redo does the reverse. A step holds either a cloned collection or the path of an XML file of the
 * whole panel, which SaveFile writes into the undo or redo folder. Discard deletes that file
 * whenever a step is dropped. The events fire after each stack change, and AfterUndo/AfterRedo
 * record which of Undo and Redo ran last.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace SYRALIO
{
	/// <summary>
	/// アンドゥ・リドゥのスタックを管理する。パネル全体のステップは、アンドゥは undoFolder、
	/// リドゥは redoFolder にファイルとして保存する。
	/// </summary>
	public class UndoRedoManager
	{
		private readonly string m_UndoFolder;
		private readonly string m_RedoFolder;
		private readonly Stack<UndoRedo> m_UndoStack = new Stack<UndoRedo>();
		private readonly Stack<UndoRedo> m_RedoStack = new Stack<UndoRedo>();
		/// <summary>
		/// Shared by both folders and only ever increased, so every saved file gets a distinct
		/// name. For example, the third save of panel "P" gives "P_3.xml".
		/// </summary>
		private int m_FileNo = 0;

		/// <summary>
		/// アンドゥスタックが変わった
		/// </summary>
		public event EventHandler UndoStackChanged;

		/// <summary>
		/// リドゥスタックが変わった
		/// </summary>
		public event EventHandler RedoStackChanged;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="undoFolder">アンドゥファイルのフォルダ</param>
		/// <param name="redoFolder">リドゥファイルのフォルダ</param>
		public UndoRedoManager(string undoFolder, string redoFolder)
		{
			m_UndoFolder = undoFolder;
			m_RedoFolder = redoFolder;
		}

		/// <summary>
		/// 最後の操作がアンドゥだった(ClearRedoStackで解除)
		/// </summary>
		public bool AfterUndo { get; private set; }

		/// <summary>
		/// 最後の操作がリドゥだった(ClearUndoStackで解除)
		/// </summary>
		public bool AfterRedo { get; private set; }

		public bool CanUndo { get { return m_UndoStack.Count > 0; } }

		public bool CanRedo { get { return m_RedoStack.Count > 0; } }

		/// <summary>
		/// 変更前の状態を積む。dpを渡すとパネル全体をファイルに保存する。
		/// </summary>
		public void PushUndo(UndoRedo ur, DrawingPanel dp = null)
		{
			// The file is written before the push, so the stored step already carries its
			// FileName.
			if (dp != null) SaveFile(ur, dp, m_UndoFolder);
			m_UndoStack.Push(ur);
			UndoStackChanged?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// 最後に積んだステップを、復元せずに捨てる
		/// </summary>
		public void PopUndo()
		{
			if (!CanUndo) return;
			Discard(m_UndoStack.Pop());
			UndoStackChanged?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// 直前の状態に戻す。現在の状態はリドゥスタックに積む。
		/// </summary>
		public void Undo(DrawingPanel dp)
		{
			if (!CanUndo) return;
			// The redo folder is passed because any whole-panel state that Restore saves here
			// belongs to the redo side.
			m_RedoStack.Push(Restore(m_UndoStack.Pop(), dp, m_RedoFolder));
			AfterUndo = true;
			AfterRedo = false;
			UndoStackChanged?.Invoke(this, EventArgs.Empty);
			RedoStackChanged?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// アンドゥした状態をやり直す。現在の状態はアンドゥスタックに積む。
		/// </summary>
		public void Redo(DrawingPanel dp)
		{
			if (!CanRedo) return;
			m_UndoStack.Push(Restore(m_RedoStack.Pop(), dp, m_UndoFolder));
			AfterRedo = true;
			AfterUndo = false;
			UndoStackChanged?.Invoke(this, EventArgs.Empty);
			RedoStackChanged?.Invoke(this, EventArgs.Empty);
		}

		public void ClearUndoStack()
		{
			while (m_UndoStack.Count > 0) Discard(m_UndoStack.Pop());
			AfterRedo = false;
			UndoStackChanged?.Invoke(this, EventArgs.Empty);
		}

		public void ClearRedoStack()
		{
			while (m_RedoStack.Count > 0) Discard(m_RedoStack.Pop());
			AfterUndo = false;
			RedoStackChanged?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// urの状態をdpに戻し、戻す前の状態を同じ種類のステップにして返す
		/// </summary>
		private UndoRedo Restore(UndoRedo ur, DrawingPanel dp, string folder)
		{
			UndoRedo current;
			if (ur.FileName != null)
			{
				// The current panel must be saved to a new file before dp.Load overwrites it. The
				// old step's file is deleted afterwards because that step has been used up.
				current = new UndoRedo(ur.Name, ur.Data);
				SaveFile(current, dp, folder);
				dp.Load(ur.FileName, false, false);
				Discard(ur);
			}
			else if (ur.Data is BaseLines bl)
			{
				current = new UndoRedo(ur.Name, dp.BaseLines.Clone());
				dp.BaseLines.Clear();
				dp.BaseLines.AddLines(bl);
			}
			else if (ur.Data is Lines li)
			{
				current = new UndoRedo(ur.Name, dp.Lines.Clone());
				dp.Lines.Clear();
				dp.Lines.AddLines(li);
			}
			else if (ur.Data is Points po)
			{
				current = new UndoRedo(ur.Name, dp.Points.Clone());
				dp.Points.Clear();
				dp.Points.AddPoints(po);
			}
			else if (ur.Data is Polygons pg)
			{
				current = new UndoRedo(ur.Name, dp.Polygons.Clone());
				dp.Polygons.Clear();
				for (int i = 0; i < pg.Count; i++) dp.Polygons.Add(pg[i]);
			}
			else if (ur.Data is Rectangles re)
			{
				current = new UndoRedo(ur.Name, dp.Rectangles.Clone());
				dp.Rectangles.Clear();
				for (int i = 0; i < re.Count; i++) dp.Rectangles.Add(re[i]);
			}
			else
			{
				// Any Data that matched none of the earlier types is cast to Strings, so a step of
				// any other type throws InvalidCastException here.
				Strings st = (Strings)ur.Data;
				current = new UndoRedo(ur.Name, dp.Strings.Clone());
				dp.Strings.Clear();
				for (int i = 0; i < st.Count; i++) dp.Strings.Add(st[i]);
			}
			// For every kind of step, the selection is cleared and the panel is marked changed and
			// redrawn.
			dp.ClearSelectedObject();
			dp.Changed = true;
			dp.Refresh();
			return current;
		}

		private void SaveFile(UndoRedo ur, DrawingPanel dp, string folder)
		{
			Directory.CreateDirectory(folder);
			// The counter is incremented before use, so the first file is numbered 1.
			m_FileNo++;
			ur.FileName = Path.Combine(folder, dp.Name + "_" + m_FileNo.ToString() + ".xml");
			dp.Save(ur.FileName);
		}

		private static void Discard(UndoRedo ur)
		{
			// A collection step, which has a null FileName, or a file that is already gone leaves
			// nothing to delete.
			if (ur.FileName != null && File.Exists(ur.FileName)) File.Delete(ur.FileName);
		}
	}
}
