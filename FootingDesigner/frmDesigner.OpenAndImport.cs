/*
 * Handles the context-menu copy commands and the File menu commands that start a new job, open a
 * job from a .ftd file, an .Ftd.xml file or the recent-file list, and import body or CSV data.
 * Each open and import handler follows the same path: confirm before discarding unsaved edits,
 * point the shared open-file dialog at a folder, load through LoadData, LoadXml or LoadCsvData,
 * then refresh the job settings on m_Fd and the controls. Loading resets the changed flag and the
 * undo and redo history, so the loaded job starts as unchanged with nothing to undo. Any exception
 * is shown in a message box, and handlers that set the wait cursor restore it in finally.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.IO.Compression;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Xml;
using SYRALIO;

namespace FootingDesigner
{
  public partial class frmDesigner : Form
  {
    /// <summary>
    /// Sets the point-copy command. Columns use the PCopy drawing mode, while line footings, walls
    /// and lintels use PNCopy. In any other mode neither m_Command nor dp.Mode changes, so the
    /// earlier command stays active.
    /// </summary>
    private void ctmPCopy_Click(object sender, EventArgs e)
    {
      switch (this.m_Mode)
      {
        case SelectedModeEnum.Column:
          this.m_Command = SelectedCommandEnum.PCopy;
          this.dp.Mode = ModeEnum.PCopy;
          break;
        case SelectedModeEnum.LineFooting:
        case SelectedModeEnum.Wall:
        case SelectedModeEnum.Lintel:
          this.m_Command = SelectedCommandEnum.PCopy;
          this.dp.Mode = ModeEnum.PNCopy;
          break;
      }
    }

    /// <summary>
    /// Same pattern for plain copy: vent holes, anchor bolts and columns map to Copy, and line
    /// footings, walls and lintels map to NCopy. Other modes leave the command and drawing mode
    /// untouched.
    /// </summary>
    private void ctmNCopy_Click(object sender, EventArgs e)
    {
      switch (this.m_Mode)
      {
        case SelectedModeEnum.VentHole:
        case SelectedModeEnum.AnchorBolt:
        case SelectedModeEnum.Column:
          this.m_Command = SelectedCommandEnum.Copy;
          this.dp.Mode = ModeEnum.Copy;
          break;
        case SelectedModeEnum.LineFooting:
        case SelectedModeEnum.Wall:
        case SelectedModeEnum.Lintel:
          this.m_Command = SelectedCommandEnum.Copy;
          this.dp.Mode = ModeEnum.NCopy;
          break;
      }
    }

    private void mnuNew_Click(object sender, EventArgs e)
    {
      try
      {
        // The prompt appears only when the panel reports unsaved edits. Cancel returns before any
        // field is reset, so the current job stays intact.
        if (this.dp.Changed)
        {
          DialogResult answer = MessageBox.Show("ﾃﾞｰﾀは変更されています。破棄してよろしいですか？", Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
          if (answer == DialogResult.Cancel)
            return;
        }
        this.Cursor = Cursors.WaitCursor;
        // A new job is dated today and its descriptive text fields are emptied.
        this.m_Fd.CreationDate = DateTime.Today;
        this.m_Fd.JobTitle = string.Empty;
        this.m_Fd.Client = string.Empty;
        this.m_Fd.BuildAddress = string.Empty;
        this.m_Fd.Architect = string.Empty;
        this.m_Fd.Title = string.Empty;
        this.m_Fd.DrawingArea = SizeF.Empty;
        this.m_Fd.Memo = string.Empty;
        this.m_Fd.Construction = string.Empty;
        this.m_Fd.Structure = string.Empty;
        // No storeys and no storey forces, as at start (Fd.BuildSize).
        this.m_Fd.BuildSize = string.Empty;
        // The storey forces are set to null here. The open handlers call AddQuake and AddWind
        // after loading, but New does not.
        this.m_Fd.QuakeX = this.m_Fd.QuakeY = this.m_Fd.WindX = this.m_Fd.WindY = null;
        // Seeds the default design conditions for a new job in place of the values left by the
        // previous one.
        this.m_Fd.BuildRegion = "一般地域";
        this.m_Fd.FireProof = "準耐火";
        this.m_Fd.QuakeZoneCoef = 1f;
        this.m_Fd.Roughness = "Ⅲ";
        this.m_Fd.WindSpeed = 46f;
        this.m_Fd.MaxHeight = 0.0f;
        this.m_Fd.EaveHeight = 0.0f;
        // Storey heights are replaced with a fresh four-element array of zeros rather than zeroed
        // in place.
        this.m_Fd.FloorHeight = new float[4]
        {
          0.0f,
          0.0f,
          0.0f,
          0.0f
        };
        this.m_Fd.FloorLevel = 0.0f;
        this.m_Fd.TotalArea = 0.0f;
        this.m_Fd.WallHeight = 0.0f;
        this.m_Fd.Inflection = 0.0f;
        this.m_Fd.SnowSpec = string.Empty;
        this.m_Fd.BuildSpec = string.Empty;
        this.m_Fd.Policy = string.Empty;
        // The dead, live and snow load tables are emptied so that no loads from the previous job
        // remain.
        this.m_Fd.DeadLoadTable.Clear();
        this.m_Fd.LiveLoadTable.Clear();
        this.m_Fd.SnowLoadTable.Clear();
        // The location radio button and check box are usable only when the job uses the span
        // table.
        this.rdoLocation.Enabled = this.m_Fd.UseSpanTable;
        this.chkLocation.Enabled = this.m_Fd.UseSpanTable;
        this.m_FileName = string.Empty;
        this.m_Fd.CurrentJobFolder = string.Empty;
        // The panel is cleared and the base line redrawn before Changed is reset, so the new job
        // opens as unchanged whatever those calls set.
        this.dp.New();
        this.DrawBaseLine();
        this.dp.Changed = false;
        // Clearing both stacks stops undo or redo from reaching back into the previous job.
        this.m_Urm.ClearUndoStack();
        this.m_Urm.ClearRedoStack();
        this.m_FileName = string.Empty;
        this.Text = Application.ProductName + "：新規";
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
      }
      finally
      {
        this.Cursor = Cursors.Default;
      }
    }

    private void mnuOpen_Click(object sender, EventArgs e)
    {
      try
      {
        if (this.dp.Changed)
        {
          DialogResult answer = MessageBox.Show("ﾃﾞｰﾀは変更されています。破棄してよろしいですか？", Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
          if (answer == DialogResult.Cancel)
            return;
        }
        this.ofd.FileName = string.Empty;
        this.ofd.Filter = "ﾃﾞｻﾞｲﾅﾌｧｲﾙ (*.ftd)|*.ftd";
        // Folder fallback for the dialog: the current job folder, then the configured job folder,
        // then the desktop.
        if (Directory.Exists(this.m_Fd.CurrentJobFolder))
          this.ofd.InitialDirectory = this.m_Fd.CurrentJobFolder;
        else if (Directory.Exists(this.m_Fd.JobFolder))
          this.ofd.InitialDirectory = this.m_Fd.JobFolder;
        else
          this.ofd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
        if (this.ofd.ShowDialog() != DialogResult.OK)
          return;
        this.Cursor = Cursors.WaitCursor;
        // Switches the panel back to Move mode and resets the command buttons, so the tool chosen
        // for the previous job does not carry over.
        this.dp.Mode = ModeEnum.Move;
        this.SetDefaultCommandButtonFont();
        // If LoadData throws, the catch shows the message and none of the steps below run, so
        // m_FileName and the recent-file list keep their old values.
        this.LoadData(this.ofd.FileName);
        this.m_Fd.AddQuake();
        this.m_Fd.AddWind();
        this.rdoLocation.Enabled = this.m_Fd.UseSpanTable;
        this.chkLocation.Enabled = this.m_Fd.UseSpanTable;
        this.m_FileName = this.ofd.FileName;
        this.m_Fd.CurrentJobFolder = Path.GetDirectoryName(this.m_FileName);
        // Removing before adding keeps each path in the list once and moves it to the end. For
        // example, opening b with [a, b, c] gives [a, c, b].
        if (this.m_Fd.RecentFiles.Contains(this.m_FileName))
          this.m_Fd.RecentFiles.Remove(this.m_FileName);
        this.m_Fd.RecentFiles.Add(this.m_FileName);
        this.UpdateRecentFileMenu();
        this.dp.Changed = false;
        // These are the panel's own undo and redo stacks, not the m_Urm stacks cleared by New and
        // the imports.
        this.dp.UndoStack.Clear();
        this.dp.RedoStack.Clear();
        // The window title shows the product name followed by the file name without its extension.
        this.Text = Application.ProductName + "：" + Fd.GetFileNameWithoutExt(this.m_FileName);
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
      }
      finally
      {
        this.Cursor = Cursors.Default;
      }
    }

    private void mnuOpenXml_Click(object sender, EventArgs e)
    {
      try
      {
        if (this.dp.Changed)
        {
          DialogResult answer = MessageBox.Show("ﾃﾞｰﾀは変更されています。破棄してよろしいですか？", Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
          if (answer == DialogResult.Cancel)
            return;
        }
        this.ofd.FileName = string.Empty;
        this.ofd.Filter = "ﾃﾞｻﾞｲﾅﾌｧｲﾙ (*.Ftd.xml)|*.Ftd.xml";
        if (Directory.Exists(this.m_Fd.CurrentJobFolder))
          this.ofd.InitialDirectory = this.m_Fd.CurrentJobFolder;
        else if (Directory.Exists(this.m_Fd.JobFolder))
          this.ofd.InitialDirectory = this.m_Fd.JobFolder;
        else
          this.ofd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
        if (this.ofd.ShowDialog() != DialogResult.OK)
          return;
        this.Cursor = Cursors.WaitCursor;
        this.dp.Mode = ModeEnum.Move;
        this.SetDefaultCommandButtonFont();
        // An XML job is read with LoadXml rather than the packed .ftd loader LoadData.
        this.LoadXml(this.ofd.FileName);
        this.m_Fd.AddQuake();
        this.m_Fd.AddWind();
        // After an XML load the dead, live and snow load tables are emptied, so the job starts
        // with none.
        this.m_Fd.DeadLoadTable.Clear();
        this.m_Fd.LiveLoadTable.Clear();
        this.m_Fd.SnowLoadTable.Clear();
        this.rdoLocation.Enabled = this.m_Fd.UseSpanTable;
        this.chkLocation.Enabled = this.m_Fd.UseSpanTable;
        this.dp.Changed = false;
        this.dp.UndoStack.Clear();
        this.dp.RedoStack.Clear();
        this.Text = Application.ProductName + "：" + Fd.GetFileNameWithoutExt(this.m_FileName);
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
      }
      finally
      {
        this.Cursor = Cursors.Default;
      }
    }

    private void mnuRecentFile_Click(object sender, EventArgs e)
    {
      try
      {
        // The file path is carried in the menu item's Tag. Its existence is checked before the
        // discard prompt, so a missing file leaves the current job untouched.
        string str = ((ToolStripMenuItem) sender).Tag.ToString();
        if (!File.Exists(str))
        {
          MessageBox.Show("ﾌｧｲﾙが見つかりません。\n" + str, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
        else
        {
          if (this.dp.Changed)
          {
            DialogResult answer = MessageBox.Show("ﾃﾞｰﾀは変更されています。破棄してよろしいですか？", Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (answer == DialogResult.Cancel)
              return;
          }
          this.Cursor = Cursors.WaitCursor;
          this.dp.Mode = ModeEnum.Move;
          this.SetDefaultCommandButtonFont();
          this.LoadData(str);
          this.m_Fd.AddQuake();
          this.m_Fd.AddWind();
          this.rdoLocation.Enabled = this.m_Fd.UseSpanTable;
          this.chkLocation.Enabled = this.m_Fd.UseSpanTable;
          this.dp.Changed = false;
          this.dp.UndoStack.Clear();
          this.dp.RedoStack.Clear();
          this.Text = Application.ProductName + "：" + Fd.GetFileNameWithoutExt(this.m_FileName);
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
      }
      finally
      {
        this.Cursor = Cursors.Default;
      }
    }

    private void mnuImportBody_Click(object sender, EventArgs e)
    {
      // Declared outside the try block so that the finally block can dispose it on every path,
      // including early returns and errors.
      DrawingPanel imported = null;
      try
      {
        // The import always asks first, whether or not there are unsaved edits, because it
        // replaces the column, wall and outline data of the current job.
        DialogResult answer = MessageBox.Show("入力されている躯体を削除し、指定したﾌｧｲﾙから躯体ﾃﾞｰﾀをｲﾝﾎﾟｰﾄします。よろしいですか？", Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
        if (answer == DialogResult.Cancel)
          return;
        this.ofd.FileName = string.Empty;
        this.ofd.Filter = "ﾃﾞｻﾞｲﾅﾌｧｲﾙ (*.ftd)|*.ftd";
        if (Directory.Exists(this.m_Fd.CurrentJobFolder))
          this.ofd.InitialDirectory = this.m_Fd.CurrentJobFolder;
        else if (Directory.Exists(this.m_Fd.JobFolder))
          this.ofd.InitialDirectory = this.m_Fd.JobFolder;
        else
          this.ofd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
        if (this.ofd.ShowDialog() != DialogResult.OK)
          return;
        this.Cursor = Cursors.WaitCursor;
        this.dp.Mode = ModeEnum.Move;
        this.SetDefaultCommandButtonFont();
        // Only these three layers are replaced. Every other layer on the panel is kept.
        string[] columnLayers = new string[1]{ LayerEnum.Column1.ToString() };
        string[] wallLayers = new string[1]{ LayerEnum.Wall1.ToString() };
        string[] outlineLayers = new string[1]{ LayerEnum.Outline.ToString() };
        string appDataFolder = this.m_Fd.AppDataFolder;
        if (!Directory.Exists(appDataFolder))
          Directory.CreateDirectory(appDataFolder);
        // The .ftd file is read as a zip archive with Shift_JIS entry names. Each entry is
        // extracted into the app data folder, overwriting any file with the same name.
        using (ZipArchive zip = ZipFile.Open(this.ofd.FileName, ZipArchiveMode.Read, Encoding.GetEncoding("shift_jis")))
          foreach (ZipArchiveEntry entry in zip.Entries) entry.ExtractToFile(Path.Combine(appDataFolder, entry.FullName), true);
        // The first file there whose name without extension is "dp" is loaded into a separate
        // panel, and the search stops at that file.
        foreach (string file in Directory.GetFiles(appDataFolder))
        {
          if (Path.GetFileNameWithoutExtension(file) == "dp")
          {
            imported = new DrawingPanel();
            imported.Load(file, false, false);
            break;
          }
        }
        // Without a dp file the import fails here, before any layer of the current panel has been
        // cleared.
        if (imported == null)
          throw new InvalidDataException();
        // Clears only the target layers, so the imported objects replace them rather than being
        // added to what is already there.
        this.dp.Points.Clear(columnLayers);
        this.dp.Lines.Clear(wallLayers);
        this.dp.Polygons.Clear(outlineLayers);
        // The quake pair is copied only when both keys exist; otherwise the current values stay.
        // The wind pair below follows the same rule.
        if (imported.JobInfo.ContainsKey("QuakeX") && imported.JobInfo.ContainsKey("QuakeY"))
        {
          this.dp.JobInfo.Set("QuakeX", imported.JobInfo["QuakeX"].ToString());
          this.dp.JobInfo.Set("QuakeY", imported.JobInfo["QuakeY"].ToString());
        }
        if (imported.JobInfo.ContainsKey("WindX") && imported.JobInfo.ContainsKey("WindY"))
        {
          this.dp.JobInfo.Set("WindX", imported.JobInfo["WindX"].ToString());
          this.dp.JobInfo.Set("WindY", imported.JobInfo["WindY"].ToString());
        }
        // Of the imported points, lines and polygons, only those on the matching layer are added
        // to the current panel.
        for (int index = 0; index < imported.Points.Count; ++index)
        {
          if (columnLayers.Contains(imported.Points[index].Layer))
          {
            PointObject point = imported.Points[index];
            this.dp.Points.Add(point);
          }
        }
        for (int index = 0; index < imported.Lines.Count; ++index)
        {
          if (wallLayers.Contains(imported.Lines[index].Layer))
          {
            LineObject line = imported.Lines[index];
            this.dp.Lines.Add(line);
          }
        }
        for (int index = 0; index < imported.Polygons.Count; ++index)
        {
          if (outlineLayers.Contains(imported.Polygons[index].Layer))
          {
            PolygonObject polygon = imported.Polygons[index];
            this.dp.Polygons.Add(polygon);
          }
        }
        // Undo history is dropped because the imported objects are not on the undo stack.
        this.m_Urm.ClearUndoStack();
        this.m_Urm.ClearRedoStack();
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
      }
      finally
      {
        // Runs on every path, including Cancel and errors, so the layer display always matches the
        // panel. When nothing was loaded, imported is null and the ?. skips disposal.
        this.SetLayerStatus();
        imported?.Dispose();
        this.Cursor = Cursors.Default;
      }
    }

    private void mnuImportCsv_Click(object sender, EventArgs e)
    {
      try
      {
        if (this.dp.Changed)
        {
          DialogResult answer = MessageBox.Show("ﾃﾞｰﾀは変更されています。破棄してよろしいですか？", Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
          if (answer == DialogResult.Cancel)
            return;
        }
        this.ofd.Title = "CSVﾃﾞｰﾀ";
        this.ofd.FileName = string.Empty;
        this.ofd.Filter = "ﾌﾟﾗﾝﾃﾞｰﾀ (*.csv)|*.csv";
        if (Directory.Exists(this.m_Fd.CurrentJobFolder))
          this.ofd.InitialDirectory = this.m_Fd.CurrentJobFolder;
        else if (Directory.Exists(this.m_Fd.JobFolder))
          this.ofd.InitialDirectory = this.m_Fd.JobFolder;
        else
          this.ofd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
        if (this.ofd.ShowDialog() != DialogResult.OK)
          return;
        // After the CSV data is read, the job information dialog opens so that job details can be
        // entered.
        this.LoadCsvData(this.ofd.FileName);
        this.mnuInfo_Click(this, EventArgs.Empty);
        // If a job title was entered, the load data is written to csv.Load.xml in the app data
        // folder and the job is saved. With an empty title neither step runs.
        if (this.m_Fd.JobTitle != string.Empty)
        {
          string filePath = this.m_Fd.AppDataFolder + "\\csv.Load.xml";
          this.SaveLoadData(filePath);
          this.mnuSave_Click(this, EventArgs.Empty);
        }
        this.m_Urm.ClearUndoStack();
        this.m_Urm.ClearRedoStack();
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
      }
      finally
      {
        this.SetLayerStatus();
        this.Cursor = Cursors.Default;
      }
    }

    private void mnuImportJdo_Click(object sender, EventArgs e)
    {
    }
  }
}
