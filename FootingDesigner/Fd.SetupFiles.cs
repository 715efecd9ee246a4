/*
 * Builds the concentrated loads that footing-layer girders put on a cantilever slab edge lying
 * along a given footing, sizes the circle drawn around base-line labels, and keeps the
 * application's XML settings and template files in their working folders. The setup and profile
 * methods are static and round-trip a single-row table through DataSet.ReadXml and WriteXml,
 * reading into and writing from the shared m_ fields, so a write saves whatever the last read or a
 * caller left there. ReadConfig and the two copy methods first make sure the target folder exists
 * and seed it from files beside the executable, and only then read or refresh. The read and write
 * methods swallow every exception, while the others rethrow it as ApplicationException carrying
 * only the message.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Xml;
using C1.Win.FlexGrid;
using OpenTK.Mathematics;
using SYRALIO;

namespace FootingDesigner
{
	public partial class Fd:IDisposable
	{
		/// <summary>
		/// Walks every SlabArea polygon flagged IsXCanti or IsYCanti, finds each of its sides that
		/// overlaps the given footing, and for every LineFooting-layer line that crosses that
		/// overlap and starts or ends on it, adds a Load at the girder's distance from the
		/// cantilever's fixed end. A polygon may add several loads, and the list is empty when no
		/// flagged slab touches the footing.
		/// </summary>
		private List<Load> GetCantiFootingConcentratedLoad(DrawingPanel dp,LineObject footing)
		{
			try
			{
				List<Load> loadList=new List<Load>();
				// Girders are searched only on the LineFooting layer, so the crossing lines found
				// below are themselves footings and are wrapped in Footing to get their weight.
				string[] GirderLayers=new string[]{LayerEnum.LineFooting.ToString()};
				for(int i=0;i<dp.Polygons.Count;i++)
				{
					if(dp.Polygons[i].Layer==LayerEnum.SlabArea.ToString())
					{
						var slabPolygon=dp.Polygons[i];
						// Without either flag the slab is not a cantilever, so none of its sides
						// can put load on the footing.
						if(!slabPolygon.Info.ContainsKey("IsXCanti")&&!slabPolygon.Info.ContainsKey("IsYCanti")) continue;
						// The returned direction is tested by substring, so "Left"/"Right" selects
						// the horizontal-edge branches and "Bottom"/"Top" the vertical-edge ones;
						// a string that contains neither adds nothing.
						string direction=this.GetSlabCantiDirection(dp,slabPolygon);
						for(int j=0;j<slabPolygon.Side.Length;j++)
						{
							var polygonLine=slabPolygon.Side[j];
							// A non-null result is the part of this side that lies on the footing;
							// the position tests below use its ends instead of the full side.
							var duplicatedLine=polygonLine.GetDuplicated(footing);
							if(duplicatedLine!=null)
							{
								// The side's location on the polygon decides which end of a
								// crossing girder must sit on the edge: Right and Top match the
								// girder's bottom or left end, Left and Bottom its top or right
								// end.
								var location=slabPolygon.GetLocation(polygonLine);
								if (direction.IndexOf("Left") != -1 || direction.IndexOf("Right") != -1)
								{
									if(location==PolygonLocationEnum.Right)
									{
										var girders=dp.Lines.SearchCrossLines(GirderLayers,duplicatedLine);
										for(int k=0;k<girders.Count;k++)
										{
											LineObject girder=girders[k];
											// Only girders whose bottom end lies exactly on the
											// edge's Y are taken, since exact float equality is
											// used; a girder merely passing through the edge is
											// skipped.
											if(girder.Bottom.Y==duplicatedLine.Sy)
											{
												if (direction.IndexOf("Left") != -1)
												{
													// For a Left cantilever the range is closed at the
													// left end and open at the right, so a girder
													// standing exactly on the right end is excluded. For
													// a Right cantilever further down the bounds are
													// flipped.
													if (duplicatedLine.Left.X <= girder.Sx &&
													    girder.Sx < duplicatedLine.Right.X)
													{
														// Looks for another footing line meeting this girder
														// at its far end; when one is found the girder is
														// treated as supported there too and only half its
														// weight reaches the cantilever.
														var dual = dp.Lines.SearchCrossLine(GirderLayers, girder,
															girder.Top, true);
														var fo = new Footing(this, dp, girder);
														// Distance from the edge's right end, divided by
														// 1000. Example: edge from X=0 to X=3000 and girder
														// at Sx=1000 gives x=2.000.
														var x = (duplicatedLine.Right.X - girder.Sx) / 1000;
														// Example: Wf=12 with a line found at the far end
														// gives p=6; with none found p=12.
														var p = (dual==null)?fo.Wf: fo.Wf / 2;
														// Trace1 and Trace2 hold the printable working, the
														// per-length weight 1000*Wf/Length times
														// Length/1000, with "1 / 2 x" in front when halved
														// and "x x" appended in Trace1. Example: Wf=12,
														// Length=4000, x=2 gives "3.000 x 4 x 2.000".
														var loadEntry = new Load(x, p)
														{
															Trace1 = (dual != null)
																? $"1 / 2 x {(1000 * fo.Wf / fo.Length):0.000} x {(fo.Length / 1000)} x {x:0.000}"
																: $"{(1000 * fo.Wf / fo.Length):0.000} x {(fo.Length / 1000)} x {x:0.000}",
															Trace2 = (dual != null)
																? $"1 / 2 x {(1000 * fo.Wf / fo.Length):0.000} x {(fo.Length / 1000)}"
																: $"{(1000 * fo.Wf / fo.Length):0.000} x {(fo.Length / 1000)}"
														};
														loadList.Add(loadEntry);
													}
												}
												else
												{
													// Right-cantilever case: the left end is excluded
													// and the right end included, mirroring the Left
													// case so a girder at the fixed end carries no lever
													// arm.
													if (duplicatedLine.Left.X < girder.Sx &&
													    girder.Sx <= duplicatedLine.Right.X)
													{
														var dual = dp.Lines.SearchCrossLine(GirderLayers, girder,
															girder.Top, true);
														var fo = new Footing(this, dp, girder);
														// Distance measured from the edge's left end
														// instead. Example: edge from X=0 to X=3000, girder
														// at Sx=1000 gives x=1.000.
														var x = (girder.Sx - duplicatedLine.Left.X) / 1000;
														var p = (dual == null) ? fo.Wf : fo.Wf / 2;
														var loadEntry = new Load(x, p)
														{
															Trace1 = (dual != null)
																? $"1 / 2 x {(1000 * fo.Wf / fo.Length):0.000} x {(fo.Length / 1000)} x {x:0.000}"
																: $"{(1000 * fo.Wf / fo.Length):0.000} x {(fo.Length / 1000)} x {x:0.000}",
															Trace2 = (dual != null)
																? $"1 / 2 x {(1000 * fo.Wf / fo.Length):0.000} x {(fo.Length / 1000)}"
																: $"{(1000 * fo.Wf / fo.Length):0.000} x {(fo.Length / 1000)}"
														};
														loadList.Add(loadEntry);
													}
												}
											}
										}
									}
									else if(location==PolygonLocationEnum.Left)
									{
										var girders=dp.Lines.SearchCrossLines(GirderLayers,duplicatedLine);
										for(int k=0;k<girders.Count;k++)
										{
											LineObject girder=girders[k];
											// On this side the girder must end on the edge from
											// below, so its top Y is matched and its bottom end is
											// searched for a second support.
											if(girder.Top.Y==duplicatedLine.Sy)
											{
												if (direction.IndexOf("Left") != -1)
												{
													if (duplicatedLine.Left.X <= girder.Sx &&
													    girder.Sx < duplicatedLine.Right.X)
													{
														// The far end here is the girder's bottom, the
														// opposite end from the one lying on the slab edge.
														var dual = dp.Lines.SearchCrossLine(GirderLayers, girder,
															girder.Bottom, true);
														var fo = new Footing(this, dp, girder);
														var x = (duplicatedLine.Right.X - girder.Sx) / 1000;
														var p = (dual == null) ? fo.Wf : fo.Wf / 2;
														var loadEntry = new Load(x, p)
														{
															Trace1 = (dual != null)
																? $"1 / 2 x {(1000 * fo.Wf / fo.Length):0.000} x {(fo.Length / 1000)} x {x:0.000}"
																: $"{(1000 * fo.Wf / fo.Length):0.000} x {(fo.Length / 1000)} x {x:0.000}",
															Trace2 = (dual != null)
																? $"1 / 2 x {(1000 * fo.Wf / fo.Length):0.000} x {(fo.Length / 1000)}"
																: $"{(1000 * fo.Wf / fo.Length):0.000} x {(fo.Length / 1000)}"
														};
														loadList.Add(loadEntry);
													}
												}
												else
												{
													if (duplicatedLine.Left.X < girder.Sx &&
													    girder.Sx <= duplicatedLine.Right.X)
													{
														var dual = dp.Lines.SearchCrossLine(GirderLayers, girder,
															girder.Bottom, true);
														var fo = new Footing(this, dp, girder);
														var x = (girder.Sx - duplicatedLine.Left.X) / 1000;
														var p = (dual == null) ? fo.Wf : fo.Wf / 2;
														var loadEntry = new Load(x, p)
														{
															Trace1 = (dual != null)
																? $"1 / 2 x {(1000 * fo.Wf / fo.Length):0.000} x {(fo.Length / 1000)} x {x:0.000}"
																: $"{(1000 * fo.Wf / fo.Length):0.000} x {(fo.Length / 1000)} x {x:0.000}",
															Trace2 = (dual != null)
																? $"1 / 2 x {(1000 * fo.Wf / fo.Length):0.000} x {(fo.Length / 1000)}"
																: $"{(1000 * fo.Wf / fo.Length):0.000} x {(fo.Length / 1000)}"
														};
														loadList.Add(loadEntry);
													}
												}
											}
										}
									}
								}
								else if (direction.IndexOf("Bottom") != -1 || direction.IndexOf("Top") != -1)
								{
									// Vertical-edge branches repeat the horizontal logic with X
									// and Y swapped: the girder's left or right X must equal the
									// edge's X, and distances run along Y.
									if (location == PolygonLocationEnum.Top)
									{
										var girders = dp.Lines.SearchCrossLines(GirderLayers, duplicatedLine);
										for (int k = 0; k < girders.Count; k++)
										{
											LineObject girder = girders[k];
											// Exact match on the girder's left end X, so only
											// girders that start at this edge and run to the right
											// are taken.
											if (girder.Left.X == duplicatedLine.Sx)
											{
												if (direction.IndexOf("Bottom") != -1)
												{
													// Bottom cantilever: the lower end is included and
													// the upper end excluded, and x is measured down
													// from the top. Example: edge Y 0 to 2500, girder at
													// Sy=500 gives x=2.000.
													if (duplicatedLine.Bottom.Y <= girder.Sy && girder.Sy < duplicatedLine.Top.Y)
													{
														var dual = dp.Lines.SearchCrossLine(GirderLayers, girder, girder.Right, true);
														var fo = new Footing(this, dp, girder);
														var x = (duplicatedLine.Top.Y - girder.Sy) / 1000;
														var p = (dual == null) ? fo.Wf : fo.Wf / 2;
														var loadEntry = new Load(x, p)
														{
															Trace1 = (dual != null)
																? $"1 / 2 x {(1000 * fo.Wf / fo.Length):0.000} x {(fo.Length / 1000)} x {x:0.000}"
																: $"{(1000 * fo.Wf / fo.Length):0.000} x {(fo.Length / 1000)} x {x:0.000}",
															Trace2 = (dual != null)
																? $"1 / 2 x {(1000 * fo.Wf / fo.Length):0.000} x {(fo.Length / 1000)}"
																: $"{(1000 * fo.Wf / fo.Length):0.000} x {(fo.Length / 1000)}"
														};
														loadList.Add(loadEntry);
													}
												}
												else
												{
													// Top cantilever: the lower end is excluded and the
													// upper included, and x is measured up from the
													// bottom, so Sy=500 gives x=0.500.
													if (duplicatedLine.Bottom.Y < girder.Sy && girder.Sy <= duplicatedLine.Top.Y)
													{
														var dual = dp.Lines.SearchCrossLine(GirderLayers, girder, girder.Right, true);
														var fo = new Footing(this, dp, girder);
														var x = (girder.Sy - duplicatedLine.Bottom.Y) / 1000;
														var p = (dual == null) ? fo.Wf : fo.Wf / 2;
														var loadEntry = new Load(x, p)
														{
															Trace1 = (dual != null)
																? $"1 / 2 x {(1000 * fo.Wf / fo.Length):0.000} x {(fo.Length / 1000)} x {x:0.000}"
																: $"{(1000 * fo.Wf / fo.Length):0.000} x {(fo.Length / 1000)} x {x:0.000}",
															Trace2 = (dual != null)
																? $"1 / 2 x {(1000 * fo.Wf / fo.Length):0.000} x {(fo.Length / 1000)}"
																: $"{(1000 * fo.Wf / fo.Length):0.000} x {(fo.Length / 1000)}"
														};
														loadList.Add(loadEntry);
													}
												}
											}
										}
									}
									else if (location == PolygonLocationEnum.Bottom)
									{
										// On this side the girder must end on the edge from the
										// left, so its right end X is matched and its left end is
										// searched for a second support.
										var girders = dp.Lines.SearchCrossLines(GirderLayers, duplicatedLine);
										for (int k = 0; k < girders.Count; k++)
										{
											LineObject girder = girders[k];
											if (girder.Right.X == duplicatedLine.Sx)
											{
												if (direction.IndexOf("Bottom") != -1)
												{
													if (duplicatedLine.Bottom.Y <= girder.Sy && girder.Sy < duplicatedLine.Top.Y)
													{
														var dual = dp.Lines.SearchCrossLine(GirderLayers, girder, girder.Left, true);
														var fo = new Footing(this, dp, girder);
														var x = (duplicatedLine.Top.Y - girder.Sy) / 1000;
														var p = (dual == null) ? fo.Wf : fo.Wf / 2;
														var loadEntry = new Load(x, p)
														{
															Trace1 = (dual != null)
																? $"1 / 2 x {(1000 * fo.Wf / fo.Length):0.000} x {(fo.Length / 1000)} x {x:0.000}"
																: $"{(1000 * fo.Wf / fo.Length):0.000} x {(fo.Length / 1000)} x {x:0.000}",
															Trace2 = (dual != null)
																? $"1 / 2 x {(1000 * fo.Wf / fo.Length):0.000} x {(fo.Length / 1000)}"
																: $"{(1000 * fo.Wf / fo.Length):0.000} x {(fo.Length / 1000)}"
														};
														loadList.Add(loadEntry);
													}
												}
												else
												{
													if (duplicatedLine.Bottom.Y < girder.Sy && girder.Sy <= duplicatedLine.Top.Y)
													{
														var dual = dp.Lines.SearchCrossLine(GirderLayers, girder, girder.Left, true);
														var fo = new Footing(this, dp, girder);
														var x = (girder.Sy - duplicatedLine.Bottom.Y) / 1000;
														var p = (dual == null) ? fo.Wf : fo.Wf / 2;
														var loadEntry = new Load(x, p)
														{
															Trace1 = (dual != null)
																? $"1 / 2 x {(1000 * fo.Wf / fo.Length):0.000} x {(fo.Length / 1000)} x {x:0.000}"
																: $"{(1000 * fo.Wf / fo.Length):0.000} x {(fo.Length / 1000)} x {x:0.000}",
															Trace2 = (dual != null)
																? $"1 / 2 x {(1000 * fo.Wf / fo.Length):0.000} x {(fo.Length / 1000)}"
																: $"{(1000 * fo.Wf / fo.Length):0.000} x {(fo.Length / 1000)}"
														};
														loadList.Add(loadEntry);
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}

				// Loads appear in polygon, side and girder search order; duplicates are not merged
				// when two sides or polygons reach the same girder.
				return loadList;
			}
			catch(Exception exc)
			{
				// Only the message is carried over, so the original exception type and stack are
				// not kept.
				throw new ApplicationException(exc.Message);
			}
		}

		/// <summary>
		/// Returns the radius of the circle drawn around base-line names: each name's Shift_JIS
		/// byte count, capped at 3, times half the scaled text height gives a width; the widest
		/// width, but never less than one scaled text height, is multiplied by 1.3 and halved.
		/// Example: textHeight 2.5, scale 100 and a 2-byte name gives width 250 and radius 162.5,
		/// while any name of 3 or more bytes gives 375 and 243.75.
		/// </summary>
		public float GetCircleRadiusOfBaseLine(DrawingPanel dp,float scale,float textHeight)
		{
			try
			{
				float textWidth=1.0f;
				for(int i=0;i<dp.BaseLines.Count;i++)
				{
					LineObject line=dp.BaseLines[i];
					if(line.Name!=string.Empty)
					{
						// Shift_JIS bytes are counted, not characters, so a double-byte character
						// counts as two toward the cap of 3.
						int len=Encoding.GetEncoding("Shift_JIS").GetByteCount(line.Name);
						if(len>3) len=3;
						float width=0.5f*textHeight*scale*len;
						if(width>textWidth) textWidth=width;
					}
				}
				// This floor also covers the case of no base lines or only unnamed ones, where the
				// width would otherwise stay at 1.0.
				if(textWidth<textHeight*scale) textWidth=textHeight*scale;
				return 1.3f*textWidth/2;
			}
			catch(Exception exc)
			{
				throw new ApplicationException(exc.Message);
			}
		}

		/// <summary>
		/// Loads the setup fields from the first row of the "Setup" table when the file exists;
		/// otherwise it creates the folder if needed and copies Setup.xml from the startup folder,
		/// leaving the fields unchanged on that run. Absent columns, DBNull values or a missing
		/// table leave the matching fields as they were, since every exception is swallowed.
		/// </summary>
		public static void ReadSetup()
		{
			DataSet ds=null;
			FileStream fs=null;
			XmlTextReader xtr=null;
			try
			{
				ds=new DataSet("Fd");
				string dir=Path.GetDirectoryName(m_SetupFileName);
				string filename=Application.StartupPath+@"\Setup.xml";
				if(Directory.Exists(dir))
				{
					if(File.Exists(m_SetupFileName))
					{
						fs=new FileStream(m_SetupFileName,FileMode.Open);
						xtr=new XmlTextReader(fs);
						// With no resolver set, external references in the file are not fetched
						// while reading.
						xtr.XmlResolver=null;
						ds.ReadXml(xtr);
						xtr.Close();
						fs.Close();
						// A file without a Setup table makes this lookup null and throws, which
						// the empty catch absorbs with no fields set.
						if(ds.Tables["Setup"].Rows.Count>0)
						{
							if(ds.Tables["Setup"].Columns.Contains("F_SetupDate"))
							{
								if(ds.Tables["Setup"].Rows[0]["F_SetupDate"]!=DBNull.Value) m_SetupDate=ds.Tables["Setup"].Rows[0]["F_SetupDate"].ToString();
							}
							if(ds.Tables["Setup"].Columns.Contains("F_SetupPath"))
							{
								if(ds.Tables["Setup"].Rows[0]["F_SetupPath"]!=DBNull.Value) m_SetupPath=ds.Tables["Setup"].Rows[0]["F_SetupPath"].ToString();
							}
							if(ds.Tables["Setup"].Columns.Contains("F_SerialCode"))
							{
								if(ds.Tables["Setup"].Rows[0]["F_SerialCode"]!=DBNull.Value) m_SerialCode=ds.Tables["Setup"].Rows[0]["F_SerialCode"].ToString();
							}
							if(ds.Tables["Setup"].Columns.Contains("F_LicenseKey"))
							{
								if(ds.Tables["Setup"].Rows[0]["F_LicenseKey"]!=DBNull.Value) m_LicenseKey=ds.Tables["Setup"].Rows[0]["F_LicenseKey"].ToString();
							}
						}
					}
					else
					{
						// Runs only when the folder exists but the file does not, so an existing
						// user file is never overwritten here.
						File.Copy(filename,m_SetupFileName,true);
					}
				}
				else
				{
					Directory.CreateDirectory(dir);
					File.Copy(filename,m_SetupFileName,true);
				}
			}
			catch
			{
			}
			finally
			{
				// The finally block closes the reader and stream only when an exception skipped
				// the closes inside try.
				if(ds!=null) ds.Dispose();
				if(xtr!=null && xtr.ReadState!=ReadState.Closed) xtr.Close();
				if(fs!=null) fs.Close();
			}
		}

		/// <summary>
		/// Writes the four setup fields as one row of a "Setup" table in DataSet "Fd", the same
		/// table and column names ReadSetup expects, replacing any existing file. Failures are
		/// swallowed, so a caller cannot tell whether the file was written.
		/// </summary>
		public static void WriteSetup()
		{
			DataSet ds=new DataSet("Fd");
			DataTable dt=new DataTable("Setup");
			DataColumn dc=null;
			DataRow dr=null;
			FileStream fs=null;
			XmlTextWriter xtw=null;
			try
			{
				dc=new DataColumn("F_SetupDate",typeof(string));
				dt.Columns.Add(dc);
				dc=new DataColumn("F_SetupPath",typeof(string));
				dt.Columns.Add(dc);
				dc=new DataColumn("F_SerialCode",typeof(string));
				dt.Columns.Add(dc);
				dc=new DataColumn("F_LicenseKey",typeof(string));
				dt.Columns.Add(dc);

				dr=dt.NewRow();
				dr["F_SetupDate"]=m_SetupDate;
				dr["F_SetupPath"]=m_SetupPath;
				dr["F_SerialCode"]=m_SerialCode;
				dr["F_LicenseKey"]=m_LicenseKey;
				dt.Rows.Add(dr);

				ds.Tables.Add(dt);
				// FileMode.Create truncates an existing file, so a failure after this point can
				// leave it empty or partial.
				fs=new FileStream(m_SetupFileName,FileMode.Create);
				xtw=new XmlTextWriter(fs,Encoding.GetEncoding("Shift-JIS"));
				xtw.Formatting=Formatting.Indented;
				xtw.WriteStartDocument();
				ds.WriteXml(xtw);
				xtw.Close();
				fs.Close();
			}
			catch
			{
			}
			finally
			{
				if(ds!=null) ds.Dispose();
				if(dt!=null) dt.Dispose();
				if(dc!=null) dc.Dispose();
				if(xtw!=null && xtw.WriteState!=WriteState.Closed) xtw.Close();
				if(fs!=null) fs.Close();
			}
		}

		/// <summary>
		/// Removes the setup file if present; a later ReadSetup then copies the template again.
		/// </summary>
		public static void DeleteSetup()
		{
			try
			{
				if(File.Exists(m_SetupFileName)) File.Delete(m_SetupFileName);
			}
			catch(Exception exc)
			{
				throw new ApplicationException(exc.Message);
			}
		}

		/// <summary>
		/// Same pattern as ReadSetup for the "Profile" table, but only F_OfflineCode is read, and
		/// nothing is created or copied when the file is missing.
		/// </summary>
		public static void ReadProfile()
		{
			DataSet ds=null;
			FileStream fs=null;
			XmlTextReader xtr=null;
			try
			{
				ds=new DataSet("Hdw");
				if(File.Exists(m_ProfileFileName))
				{
					fs=new FileStream(m_ProfileFileName,FileMode.Open);
					xtr=new XmlTextReader(fs);
					xtr.XmlResolver=null;
					ds.ReadXml(xtr);
					xtr.Close();
					fs.Close();
					if(ds.Tables["Profile"].Rows.Count>0)
					{
						if(ds.Tables["Profile"].Columns.Contains("F_OfflineCode"))
						{
							if(ds.Tables["Profile"].Rows[0]["F_OfflineCode"]!=DBNull.Value) m_OfflineCode=ds.Tables["Profile"].Rows[0]["F_OfflineCode"].ToString();
						}
					}
				}
			}
			catch
			{
			}
			finally
			{
				if(ds!=null) ds.Dispose();
				if(xtr!=null && xtr.ReadState!=ReadState.Closed) xtr.Close();
				if(fs!=null) fs.Close();
			}
		}

		/// <summary>
		/// Writes m_OfflineCode as one row of a "Profile" table in DataSet "Hdw", creating the
		/// folder first, and swallows any failure.
		/// </summary>
		public static void WriteProfile()
		{
			DataSet ds=new DataSet("Hdw");
			DataTable dt=new DataTable("Profile");
			DataColumn dc=null;
			DataRow dr=null;
			FileStream fs=null;
			XmlTextWriter xtw=null;
			try
			{
				dc=new DataColumn("F_OfflineCode",typeof(string));
				dt.Columns.Add(dc);

				dr=dt.NewRow();
				dr["F_OfflineCode"]=m_OfflineCode;
				dt.Rows.Add(dr);

				ds.Tables.Add(dt);
				string dir=Path.GetDirectoryName(m_ProfileFileName);
				if(!Directory.Exists(dir)) Directory.CreateDirectory(dir);
				fs=new FileStream(m_ProfileFileName,FileMode.Create);
				xtw=new XmlTextWriter(fs,Encoding.GetEncoding("Shift-JIS"));
				xtw.Formatting=Formatting.Indented;
				xtw.WriteStartDocument();
				ds.WriteXml(xtw);
				xtw.Close();
				fs.Close();
			}
			catch
			{
			}
			finally
			{
				if(ds!=null) ds.Dispose();
				if(dt!=null) dt.Dispose();
				if(dc!=null) dc.Dispose();
				if(xtw!=null && xtw.WriteState!=WriteState.Closed) xtw.Close();
				if(fs!=null) fs.Close();
			}
		}

		public static void DeleteProfile()
		{
			try
			{
				if(File.Exists(m_ProfileFileName)) File.Delete(m_ProfileFileName);
			}
			catch(Exception exc)
			{
				throw new ApplicationException(exc.Message);
			}
		}

		/// <summary>
		/// Copies Template.Load.xml from the startup Template folder when the working copy is
		/// missing or has an older write time, so a newer template replaces it while a copy touched
		/// later is kept.
		/// </summary>
		public void CopyTemplateLoadFile()
		{
			try
			{
				string srcFile=Application.StartupPath+@"\Template\Template.Load.xml";
				string destFile=m_TemplateLoadFileName;
				string destDir=Path.GetDirectoryName(m_TemplateLoadFileName);
				if(!Directory.Exists(destDir)) Directory.CreateDirectory(destDir);
				if(File.Exists(destFile))
				{
					DateTime destDateTime=File.GetLastWriteTime(destFile);
					// For a missing source file GetLastWriteTime returns a fixed early date
					// instead of throwing, so the destination never counts as older and nothing is
					// copied.
					DateTime srcDateTime=File.GetLastWriteTime(srcFile);
					if(destDateTime<srcDateTime)
					{
						if(File.Exists(srcFile)) File.Copy(srcFile,destFile,true);
					}
				}
				else
				{
					if(File.Exists(srcFile)) File.Copy(srcFile,destFile,true);
				}
			}
			catch(Exception exc)
			{
				throw new ApplicationException(exc.Message);
			}
		}

		/// <summary>
		/// Refreshes each span table in m_SpanTableFolder from the startup Template folder using
		/// the same missing-or-older rule as CopyTemplateLoadFile.
		/// </summary>
		public void CopySpanTableFile()
		{
			try
			{
				// Names are appended straight to m_SpanTableFolder, so that folder must end with a
				// path separator. The two arrays are paired by index, so a table has to be added
				// to both at the same position.
				string[] destFiles=new string[]
				{
					m_SpanTableFolder+"SLAB.tbl",
					m_SpanTableFolder+"BASE.tbl",
					m_SpanTableFolder+"ABASE.tbl",
					m_SpanTableFolder+"VH.tbl",
					m_SpanTableFolder+"LBN.tbl",
					m_SpanTableFolder+"LBS1001.tbl",
					m_SpanTableFolder+"LBS1002.tbl",
					m_SpanTableFolder+"LBS1501.tbl",
					m_SpanTableFolder+"LBS1502.tbl",
					m_SpanTableFolder+"LBS2001.tbl",
					m_SpanTableFolder+"LBS2002.tbl",
					m_SpanTableFolder+"SB.tbl",
					m_SpanTableFolder+"RGK.tbl"
				};
				string[] srcFiles=new string[]
				{
					Application.StartupPath+@"\Template\SLAB.tbl",
					Application.StartupPath+@"\Template\BASE.tbl",
					Application.StartupPath+@"\Template\ABASE.tbl",
					Application.StartupPath+@"\Template\VH.tbl",
					Application.StartupPath+@"\Template\LBN.tbl",
					Application.StartupPath+@"\Template\LBS1001.tbl",
					Application.StartupPath+@"\Template\LBS1002.tbl",
					Application.StartupPath+@"\Template\LBS1501.tbl",
					Application.StartupPath+@"\Template\LBS1502.tbl",
					Application.StartupPath+@"\Template\LBS2001.tbl",
					Application.StartupPath+@"\Template\LBS2002.tbl",
					Application.StartupPath+@"\Template\SB.tbl",
					Application.StartupPath+@"\Template\RGK.tbl"
				};
				if(!Directory.Exists(m_SpanTableFolder)) Directory.CreateDirectory(m_SpanTableFolder);
				// One failing copy throws out of the loop and leaves the later tables unrefreshed.
				for(int i=0;i<destFiles.Length;i++)
				{
					string destFile=destFiles[i];
					string srcFile=srcFiles[i];
					if(File.Exists(destFile))
					{
						DateTime destDateTime=File.GetLastWriteTime(destFile);
						DateTime srcDateTime=File.GetLastWriteTime(srcFile);
						if(destDateTime<srcDateTime)
						{
							if(File.Exists(srcFile)) File.Copy(srcFile,destFile,true);
						}
					}
					else
					{
						if(File.Exists(srcFile)) File.Copy(srcFile,destFile,true);
					}
				}
			}
			catch(Exception exc)
			{
				throw new ApplicationException(exc.Message);
			}
		}

		/// <summary>
		/// Makes sure the config file exists, copying Config.xml from the startup folder when it or
		/// its folder is missing, then loads the company, user, folder, CAD and recent-item fields
		/// from the first row of the "Config" table. Any exception ends the read quietly, leaving
		/// the fields not yet reached as they were.
		/// </summary>
		public void ReadConfig()
		{
			DataSet ds=null;
			FileStream fs=null;
			XmlTextReader xtr=null;
			try
			{
				ds=new DataSet("FootingDesigner");
				string dir=Path.GetDirectoryName(m_ConfigFileName);
				string filename=Application.StartupPath+@"\Config.xml";
				if(Directory.Exists(dir))
				{
					if(!File.Exists(m_ConfigFileName))
					{
						File.Copy(filename,m_ConfigFileName,true);
					}
					else
					{
						DateTime dt=File.GetLastWriteTime(m_ConfigFileName);
						// TimeSpan.Days truncates toward zero, so m_IsFraud is set only when the
						// file's write time is a full day or more ahead of now. Example: 0.9 days
						// ahead gives Days 0, which is above -1, so no flag.
						if(!((DateTime.Now-dt).Days>-1)) m_IsFraud=true;
					}
				}
				else
				{
					Directory.CreateDirectory(dir);
					File.Copy(filename,m_ConfigFileName,true);
				}

				// The read still runs after a fresh copy, so a first start loads the template's
				// values.
				fs=new FileStream(m_ConfigFileName,FileMode.Open);
				xtr=new XmlTextReader(fs);
				xtr.XmlResolver=null;
				ds.ReadXml(xtr);
				xtr.Close();
				fs.Close();
				if(ds.Tables["Config"].Rows.Count>0)
				{
					if(ds.Tables["Config"].Columns.Contains("F_CompanyName"))
					{
						if(ds.Tables["Config"].Rows[0]["F_CompanyName"]!=DBNull.Value) m_MyCompanyName=ds.Tables["Config"].Rows[0]["F_CompanyName"].ToString();
					}
					if(ds.Tables["Config"].Columns.Contains("F_CompanyAddress"))
					{
						if(ds.Tables["Config"].Rows[0]["F_CompanyAddress"]!=DBNull.Value) m_MyCompanyAddress=ds.Tables["Config"].Rows[0]["F_CompanyAddress"].ToString();
					}
					if(ds.Tables["Config"].Columns.Contains("F_CompanyPhone"))
					{
						if(ds.Tables["Config"].Rows[0]["F_CompanyPhone"]!=DBNull.Value) m_MyCompanyPhone=ds.Tables["Config"].Rows[0]["F_CompanyPhone"].ToString();
					}
					if(ds.Tables["Config"].Columns.Contains("F_CompanyUrl"))
					{
						if(ds.Tables["Config"].Rows[0]["F_CompanyUrl"]!=DBNull.Value) m_MyCompanyUrl=ds.Tables["Config"].Rows[0]["F_CompanyUrl"].ToString();
					}
					if(ds.Tables["Config"].Columns.Contains("F_User"))
					{
						if(ds.Tables["Config"].Rows[0]["F_User"]!=DBNull.Value) m_MyName=ds.Tables["Config"].Rows[0]["F_User"].ToString();
					}
					if(ds.Tables["Config"].Columns.Contains("F_OfficeInfo"))
					{
						if(ds.Tables["Config"].Rows[0]["F_OfficeInfo"]!=DBNull.Value) m_MyOfficeInfo=ds.Tables["Config"].Rows[0]["F_OfficeInfo"].ToString();
					}
					if(ds.Tables["Config"].Columns.Contains("F_ArchitectInfo"))
					{
						if(ds.Tables["Config"].Rows[0]["F_ArchitectInfo"]!=DBNull.Value) m_MyArchitectInfo=ds.Tables["Config"].Rows[0]["F_ArchitectInfo"].ToString();
					}
					if(ds.Tables["Config"].Columns.Contains("F_JobFolder"))
					{
						if(ds.Tables["Config"].Rows[0]["F_JobFolder"]!=DBNull.Value) m_JobFolder=ds.Tables["Config"].Rows[0]["F_JobFolder"].ToString();
					}
					if(ds.Tables["Config"].Columns.Contains("F_DrawingFrameFolder"))
					{
						if(ds.Tables["Config"].Rows[0]["F_DrawingFrameFolder"]!=DBNull.Value) m_DrawingFrameFolder=ds.Tables["Config"].Rows[0]["F_DrawingFrameFolder"].ToString();
					}
					if(ds.Tables["Config"].Columns.Contains("F_Cad"))
					{
						// Enum.Parse throws on a name that CadEnum lacks; the catch then skips
						// every field read after this one.
						if(ds.Tables["Config"].Rows[0]["F_Cad"]!=DBNull.Value) m_Cad=(CadEnum)Enum.Parse(typeof(CadEnum),ds.Tables["Config"].Rows[0]["F_Cad"].ToString());
					}
					// Entries are appended in the order 2, 1, 0, and only for files that still
					// exist and are not already listed; m_RecentFiles is not cleared first, so a
					// repeated call keeps earlier entries.
					if(ds.Tables["Config"].Columns.Contains("F_RecentFile2"))
					{
						if(ds.Tables["Config"].Rows[0]["F_RecentFile2"]!=DBNull.Value)
						{
							string fileName=ds.Tables["Config"].Rows[0]["F_RecentFile2"].ToString();
							if(File.Exists(fileName))
							{
								if(!m_RecentFiles.Contains(fileName)) m_RecentFiles.Add(fileName);
							}
						}
					}
					if(ds.Tables["Config"].Columns.Contains("F_RecentFile1"))
					{
						if(ds.Tables["Config"].Rows[0]["F_RecentFile1"]!=DBNull.Value)
						{
							string fileName=ds.Tables["Config"].Rows[0]["F_RecentFile1"].ToString();
							if(File.Exists(fileName))
							{
								if(!m_RecentFiles.Contains(fileName)) m_RecentFiles.Add(fileName);
							}
						}
					}
					if(ds.Tables["Config"].Columns.Contains("F_RecentFile0"))
					{
						if(ds.Tables["Config"].Rows[0]["F_RecentFile0"]!=DBNull.Value)
						{
							string fileName=ds.Tables["Config"].Rows[0]["F_RecentFile0"].ToString();
							if(File.Exists(fileName))
							{
								if(!m_RecentFiles.Contains(fileName)) m_RecentFiles.Add(fileName);
							}
						}
					}
					if(ds.Tables["Config"].Columns.Contains("F_RecentOutputFolder"))
					{
						if(ds.Tables["Config"].Rows[0]["F_RecentOutputFolder"]!=DBNull.Value)
						{
							string filer=ds.Tables["Config"].Rows[0]["F_RecentOutputFolder"].ToString();
							// The output folder is taken only if it still exists; otherwise
							// m_RecentOutputFolder keeps its previous value.
							if(Directory.Exists(filer)) m_RecentOutputFolder=filer;
						}
					}
				}
			}
			catch
			{
			}
			finally
			{
				if(ds!=null) ds.Dispose();
				if(xtr!=null && xtr.ReadState!=ReadState.Closed) xtr.Close();
				if(fs!=null) fs.Close();
			}
		}
	}
}
