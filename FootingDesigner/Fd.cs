/*
 * Holds one footing-design job as a single object: building data, file paths, user and company
 * details, seismic, wind and snow inputs, and load tables in DataTables, with plain properties
 * that the rest of the program reads and writes. Some getters work out values from stored strings
 * instead of keeping separate fields: BuildSize sets the story count, BuildSpec is split on '・',
 * and SnowSpec is searched for fixed substrings. Static helpers build short name and position
 * labels for drawing objects from their layer name and coordinates, and check online whether a
 * newer build exists. Drawing styles for each kind of element are fixed static values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Data;
using System.IO;
using System.Net;
using System.Windows.Forms;
using SYRALIO;

namespace FootingDesigner
{
	public partial class Fd : IDisposable
	{
		/*静的定数*/
		public static string ProductsCode { get { return "FTDSTD"; } }
		public static int Shift { get { return 19; } }

		/*インスタンスフィールド*/
		string m_Policy = string.Empty;

		/// <summary>
		/// Does nothing itself; every instance field gets its start value from its own initializer,
		/// so the paths under ApplicationData are worked out when the instance is created.
		/// </summary>
		public Fd()
		{
		}

		/// <summary>
		/// Disposes only the parameter, dead-load item, live-load item, dead-load, live-load and
		/// snow-load tables, skipping any that are null, then drops the recent-files list.
		/// </summary>
		public void Dispose()
		{
			if (m_ParameterTable != null) m_ParameterTable.Dispose();
			if (m_DeadLoadItemTable != null) m_DeadLoadItemTable.Dispose();
			if (m_LiveLoadItemTable != null) m_LiveLoadItemTable.Dispose();
			if (m_DeadLoadTable != null) m_DeadLoadTable.Dispose();
			if (m_LiveLoadTable != null) m_LiveLoadTable.Dispose();
			if (m_SnowLoadTable != null) m_SnowLoadTable.Dispose();

			// After this, RecentFiles returns null until a new list is assigned through its
			// setter.
			m_RecentFiles = null;
		}

		/*静的プロパティ*/
		public static string SetupDate
		{
			get { return m_SetupDate; }
			set { m_SetupDate = value; }
		}
		public static string SetupPath
		{
			get { return m_SetupPath; }
			set { m_SetupPath = value; }
		}
		/// <summary>
		/// ProductsCode is fixed at "FTDSTD" in this class, so this getter returns "Standard" as
		/// the code stands; the other branches apply only to other product codes.
		/// </summary>
		public static string Edition
		{
			get
			{
				if (Fd.ProductsCode == "FTDSTD") return "Standard";
				else if (Fd.ProductsCode == "FTDTRY") return "Trial";
				else return "Sample";
			}
		}
		public static string SerialCode
		{
			get { return m_SerialCode; }
			set { m_SerialCode = value; }
		}
		public static string LicenseKey
		{
			get { return m_LicenseKey; }
			set { m_LicenseKey = value; }
		}
		public static DateTime ExpirationDate
		{
			get { return m_ExpirationDate; }
			set { m_ExpirationDate = value; }
		}
		public static string OfflineCode
		{
			get { return m_OfflineCode; }
			set { m_OfflineCode = value; }
		}
		/// <summary>
		/// Read-only here; only code that writes m_IsFraud directly can change it.
		/// </summary>
		public static bool IsFraud
		{
			get { return m_IsFraud; }
		}
		#region 変更禁止
		#region 定数
		string m_ClassName = "Fd";
		/// <summary>
		/// All of these paths start from the user's roaming ApplicationData folder, and none ends
		/// in a backslash, so callers must add a separator before appending a file name.
		/// </summary>
		string m_AppDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\FootingDesigner";
		string m_UndoFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\FootingDesigner\\Undo";
		string m_RedoFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\FootingDesigner\\Redo";
		string m_LoadItemFileName = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\FootingDesigner\\LoadItem.xml";
		string m_HardwareFileName = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\FootingDesigner\\Hardware.xml";
		string m_TemplateLoadFileName = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\FootingDesigner\\Template.Load.xml";
		#endregion
		#region フィールド
		/// <summary>
		/// Unlike the paths above, this one ends in a backslash and sits under a different
		/// subfolder, so a file name can be appended to it directly.
		/// </summary>
		string m_SpanTableFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\FdSt\\";
		string m_FdFileName = string.Empty;
		string m_LoadFileName = string.Empty;
		string m_SyralioFileName = string.Empty;
		string m_CsvFileName = string.Empty;
		string m_CurrentJobFolder = string.Empty;
		string m_RecentOutputFolder = string.Empty;
		/// <summary>
		/// Starts empty rather than null, so callers can add to it at once; Dispose and the setter
		/// can later make it null.
		/// </summary>
		List<string> m_RecentFiles = new List<string>();
		string m_MyCompanyName = string.Empty;
		string m_MyCompanyAddress = string.Empty;
		string m_MyCompanyUrl = string.Empty;
		string m_MyName = string.Empty;
		string m_MyOfficeInfo = string.Empty;
		string m_MyArchitectInfo = string.Empty;
		string m_JobFolder = string.Empty;
		string m_DrawingFrameFolder = string.Empty;
		CadEnum m_Cad = CadEnum.SyralioFree;
		string m_TextSize = "3x3";
		bool m_IsReverse = false;
		DateTime m_CreationDate = DateTime.Today;
		string m_JobTitle = string.Empty;
		string m_Client = string.Empty;
		string m_BuildAddress = string.Empty;
		string m_Company = string.Empty;
		string m_CompanyAddress = string.Empty;
		string m_CompanyPhone = string.Empty;
		string m_CompanyUrl = string.Empty;
		string m_Office = string.Empty;
		string m_Staff = string.Empty;
		string m_Architect = string.Empty;
		string m_Title = string.Empty;
		SizeF m_DrawingArea = SizeF.Empty;
		float m_GridPitch = 455.0f;
		string m_Memo = string.Empty;
		string m_Construction = string.Empty;
		string m_Structure = string.Empty;
		string m_BuildSize = string.Empty;
		/// <summary>
		/// Has no setter of its own; the BuildSize setter is the only code here that changes it.
		/// </summary>
		int m_NofStories = 0;
		bool m_HasPentHouse = false;
		string m_BuildRegion = "一般地域";
		string m_FireProof = "準耐火";
		float m_QuakeZoneCoef = 1.0f;
		float m_VibrationCoef = 1.0f;
		string m_Roughness = "Ⅲ";
		float m_WindSpeed = 46f;
		float m_MaxHeight = 0.0f;
		float m_EaveHeight = 0.0f;
		/// <summary>
		/// These arrays start null and are only replaced wholesale through their setters; callers
		/// must check for null before indexing.
		/// </summary>
		float[] m_FloorHeight = null;
		float m_FloorLevel = 400.0f;
		float m_WallHeight = 0.0f;
		float m_Inflection = 0.0f;
		string m_SnowSpec = string.Empty;
		string m_BuildSpec = string.Empty;
		float m_TotalArea = 0.0f;
		float[] m_WindX = null;
		float[] m_WindY = null;
		float[] m_QuakeX = null;
		float[] m_QuakeY = null;
		/// <summary>
		/// Every table starts null, and the setters store the caller's table object itself, so the
		/// caller and this object share the same instance.
		/// </summary>
		DataTable m_DeadLoadItemTable = null;
		DataTable m_LiveLoadItemTable = null;
		DataTable m_DeadLoadTable = null;
		DataTable m_LiveLoadTable = null;
		DataTable m_SnowLoadTable = null;
		DataTable m_HardwareTable = null;
		DataTable m_AnchorBoltTable = null;
		DataTable m_QuakeTable = null;
		DataTable m_WindTable = null;
		DataTable m_ParameterTable = null;
		float m_SnowDepth = 0.0f;
		float m_SnowWeight = 0.0f;
		float m_RoofPitchForSnow = 0.0f;
		float m_RoofCoef = 0.0f;
		/// <summary>
		/// Percentages applied to the snow load by LongSnowLoad and ShortSnowLoad; the defaults
		/// give 70% and 35%.
		/// </summary>
		float m_LongDecreasingForSnow = 70.0f;
		float m_ShortDecreasingForSnow = 35.0f;
		#endregion

		#region 絵図クラスのスタイル
		/// <summary>
		/// Fixed pen settings for each drawing element, read through static getters so every panel
		/// draws the same layer alike; each getter returns a new value, so callers may change what
		/// they get back.
		/// </summary>
		public static Color ColorFloor { get { return Color.Orange; } }
		public static float WidthFloor { get { return 2f; } }
		public static DashStyle StyleFloor { get { return DashStyle.Dot; } }
		public static Color ColorWall { get { return Color.Blue; } }
		public static float WidthWall { get { return 2f; } }
		public static float WidthPartition { get { return 1f; } }
		public static DashStyle StyleWall { get { return DashStyle.Solid; } }
		public static Color ColorLintel { get { return Color.Red; } }
		public static float WidthSpandrel { get { return 4f; } }
		public static float WidthNoSpandrel { get { return 3f; } }
		public static DashStyle StyleSpandrel { get { return DashStyle.Dash; } }
		public static DashStyle StyleNoSpandrel { get { return DashStyle.Dot; } }
		public static Color ColorColumn { get { return Color.Brown; } }
		public static float WidthColumn { get { return 1f; } }
		public static DashStyle StyleColumn { get { return DashStyle.Solid; } }
		public static Color ColorPost { get { return Color.Magenta; } }
		public static float WidthPost { get { return 2f; } }
		public static DashStyle StylePost { get { return DashStyle.Dot; } }
		public static Color ColorLineFooting { get { return Color.Brown; } }
		public static float WidthLineFooting { get { return 2f; } }
		public static DashStyle StyleLineFooting { get { return DashStyle.Solid; } }
		public static DashStyle StyleLowFooting { get { return DashStyle.Dash; } }
		public static HatchStyle StyleEeccentricFooting { get { return HatchStyle.Percent50; } }
		public static DashStyle StyleRectFooting { get { return DashStyle.Dot; } }
		public static Color ColorPointFooting { get { return Color.Brown; } }
		public static float WidthPointFooting { get { return 2f; } }
		public static DashStyle StylePointFooting { get { return DashStyle.Solid; } }
		public static Color ColorVentHole { get { return Color.Green; } }
		public static float WidthVentHole { get { return 2f; } }
		public static DashStyle StyleVentHole { get { return DashStyle.Solid; } }
		public static Color ColorSlabArea { get { return Color.Violet; } }
		public static float WidthSlabArea { get { return 2f; } }
		public static DashStyle StyleSlabArea { get { return DashStyle.Solid; } }
		public static Color ColorSlabBlock { get { return Color.DarkGray; } }
		public static float WidthSlabBlock { get { return 2f; } }
		public static DashStyle StyleSlabBlock { get { return DashStyle.Dot; } }
		public static Color ColorAnchorBolt { get { return Color.Green; } }
		public static float WidthAnchorBolt { get { return 2f; } }
		public static DashStyle StyleAnchorBolt { get { return DashStyle.Solid; } }
		/// <summary>
		/// ColorD10 through ColorD25 each return one fixed color and take no input.
		/// </summary>
		public static Color ColorD10 { get { return Color.Navy; } }
		public static Color ColorD13 { get { return Color.Lime; } }
		public static Color ColorD16 { get { return Color.Aqua; } }
		public static Color ColorD19 { get { return Color.Brown; } }
		public static Color ColorD22 { get { return Color.Magenta; } }
		public static Color ColorD25 { get { return Color.Red; } }
		#endregion
		#endregion

		/*インスタンスプロパティ*/
		#region 変更禁止
		public string AppDataFolder
		{
			get { return m_AppDataFolder; }
		}
		public string UndoFolder
		{
			get { return m_UndoFolder; }
		}
		public string RedoFolder
		{
			get { return m_RedoFolder; }
		}
		public string TemplateLoadFileName
		{
			get { return m_TemplateLoadFileName; }
		}
		public static string MailAddress
		{
			get { return "license@vendor.example"; }
		}
		public string FdFileName
		{
			get { return m_FdFileName; }
			set { m_FdFileName = value; }
		}
		public string LoadFileName
		{
			get { return m_LoadFileName; }
			set { m_LoadFileName = value; }
		}
		public string SyralioFileName
		{
			get { return m_SyralioFileName; }
			set { m_SyralioFileName = value; }
		}
		public string CsvFileName
		{
			get { return m_CsvFileName; }
			set { m_CsvFileName = value; }
		}
		public string CurrentJobFolder
		{
			get { return m_CurrentJobFolder; }
			set { m_CurrentJobFolder = value; }
		}
		public string RecentOutputFolder
		{
			get { return m_RecentOutputFolder; }
			set { m_RecentOutputFolder = value; }
		}
		/// <summary>
		/// The setter replaces the list reference, so a list handed in is shared with the caller,
		/// not copied.
		/// </summary>
		public List<string> RecentFiles
		{
			get { return m_RecentFiles; }
			set { m_RecentFiles = value; }
		}
		public string SpanTableFolder
		{
			get { return m_SpanTableFolder; }
		}
		public string MyCompanyName
		{
			get { return m_MyCompanyName; }
			set { m_MyCompanyName = value; }
		}
		public string MyCompanyAddress
		{
			get { return m_MyCompanyAddress; }
			set { m_MyCompanyAddress = value; }
		}
		public string MyCompanyPhone
		{
			get { return m_MyCompanyPhone; }
			set { m_MyCompanyPhone = value; }
		}
		public string MyCompanyUrl
		{
			get { return m_MyCompanyUrl; }
			set { m_MyCompanyUrl = value; }
		}
		public string MyName
		{
			get { return m_MyName; }
			set { m_MyName = value; }
		}
		public string MyOfficeInfo
		{
			get { return m_MyOfficeInfo; }
			set { m_MyOfficeInfo = value; }
		}
		public string MyArchitectInfo
		{
			get { return m_MyArchitectInfo; }
			set { m_MyArchitectInfo = value; }
		}
		public string JobFolder
		{
			get { return m_JobFolder; }
			set { m_JobFolder = value; }
		}
		public string DrawingFrameFolder
		{
			get { return m_DrawingFrameFolder; }
			set { m_DrawingFrameFolder = value; }
		}
		public CadEnum Cad
		{
			get { return m_Cad; }
			set { m_Cad = value; }
		}
		public string TextSize
		{
			get { return m_TextSize; }
			set { m_TextSize = value; }
		}
		public bool IsReverse
		{
			get { return m_IsReverse; }
			set { m_IsReverse = value; }
		}
		public DateTime CreationDate
		{
			get { return m_CreationDate; }
			set { m_CreationDate = value; }
		}
		public string JobTitle
		{
			get { return m_JobTitle; }
			set { m_JobTitle = value; }
		}
		public string Client
		{
			get { return m_Client; }
			set { m_Client = value; }
		}
		public string BuildAddress
		{
			get { return m_BuildAddress; }
			set { m_BuildAddress = value; }
		}
		public string Company
		{
			get { return m_Company; }
			set { m_Company = value; }
		}
		public string CompanyAddress
		{
			get { return m_CompanyAddress; }
			set { m_CompanyAddress = value; }
		}
		public string CompanyPhone
		{
			get { return m_CompanyPhone; }
			set { m_CompanyPhone = value; }
		}
		public string CompanyUrl
		{
			get { return m_CompanyUrl; }
			set { m_CompanyUrl = value; }
		}
		public string Office
		{
			get { return m_Office; }
			set { m_Office = value; }
		}
		public string Staff
		{
			get { return m_Staff; }
			set { m_Staff = value; }
		}
		public string Architect
		{
			get { return m_Architect; }
			set { m_Architect = value; }
		}
		public string Title
		{
			get { return m_Title; }
			set { m_Title = value; }
		}
		public SizeF DrawingArea
		{
			get { return m_DrawingArea; }
			set { m_DrawingArea = value; }
		}
		public float GridPitch
		{
			get { return m_GridPitch; }
			set { m_GridPitch = value; }
		}
		public string Memo
		{
			get { return m_Memo; }
			set { m_Memo = value; }
		}
		public string Construction
		{
			get { return m_Construction; }
			set { m_Construction = value; }
		}
		public string Structure
		{
			get { return m_Structure; }
			set { m_Structure = value; }
		}
		/// <summary>
		/// These three checks compare Structure by exact string equality, so at most one can be
		/// true, and all three are false for an empty or any other value.
		/// </summary>
		public bool IsWallStructure
		{
			get { return m_Structure == "壁構造"; }
		}
		public bool IsFrameStructure
		{
			get { return m_Structure == "軸組構造"; }
		}
		public bool UseSpanTable
		{
			get { return m_Structure == "ｽﾊﾟﾝ表使用"; }
		}
		public string BuildSize
		{
			get { return m_BuildSize; }
			set
			{
				// Storing the string before the comparisons matters, because the story count below
				// is worked out from the stored field.
				m_BuildSize = value;
				// An empty BuildSize (a new job) has no storeys, as at start; any other than the
				// three listed strings sets the story count to 4.
				if (m_BuildSize == "平屋建て") m_NofStories = 1;
				else if (m_BuildSize == "２階建て") m_NofStories = 2;
				else if (m_BuildSize == "３階建て") m_NofStories = 3;
				else m_NofStories = m_BuildSize == string.Empty ? 0 : 4;
			}
		}
		public int NofStories
		{
			get { return m_NofStories; }
		}
		public bool HasPentHouse
		{
			get { return m_HasPentHouse; }
			set { m_HasPentHouse = value; }
		}
		public string BuildRegion
		{
			get { return m_BuildRegion; }
			set { m_BuildRegion = value; }
		}
		public string FireProof
		{
			get { return m_FireProof; }
			set { m_FireProof = value; }
		}		
		public float QuakeZoneCoef
		{
			get { return m_QuakeZoneCoef; }
			set { m_QuakeZoneCoef = value; }
		}
		public float VibrationCoef
		{
			get { return m_VibrationCoef; }
			set { m_VibrationCoef = value; }
		}	
		public string Roughness
		{
			get { return m_Roughness; }
			set { m_Roughness = value; }
		}		
		public float WindSpeed
		{
			get { return m_WindSpeed; }
			set { m_WindSpeed = value; }
		}
		public float MaxHeight
		{
			get { return m_MaxHeight; }
			set { m_MaxHeight = value; }
		}
		public float EaveHeight
		{
			get { return m_EaveHeight; }
			set { m_EaveHeight = value; }
		}
		public float[] FloorHeight
		{
			get { return m_FloorHeight; }
			set { m_FloorHeight = value; }
		}
		public float FloorLevel
		{
			get { return m_FloorLevel; }
			set { m_FloorLevel = value; }
		}
		public float WallHeight
		{
			get { return m_WallHeight; }
			set { m_WallHeight = value; }
		}
		public float Inflection
		{
			get { return m_Inflection; }
			set { m_Inflection = value; }
		}		
		public float TotalArea
		{
			get { return m_TotalArea; }
			set { m_TotalArea = value; }
		}
		public string BuildSpec
		{
			get { return m_BuildSpec; }
			set { m_BuildSpec = value; }
		}
		/// <summary>
		/// Returns the text before the first '・' in BuildSpec, or an empty string when there is no
		/// '・'; for example "A・B900" gives "A".
		/// </summary>
		public string BuildWeight
		{
			get
			{
				if (m_BuildSpec.IndexOf("・") != -1)
				{
					// Split on '・' with at least one separator present always yields two or more
					// parts, so index 0 is always present.
					string[] specs = m_BuildSpec.Split('・');
					return specs[0];
				}
				else return string.Empty;
			}
		}
		/// <summary>
		/// Looks only at the text after the first '・': for "A・B900" it returns "900", and any
		/// second part without "900" gives "450"; with no '・' it returns an empty string.
		/// </summary>
		public string EaveLength
		{
			get
			{
				if (m_BuildSpec.IndexOf("・") != -1)
				{
					string[] specs = m_BuildSpec.Split('・');
					if (specs[1].IndexOf("900") != -1) return "900";
					else return "450";
				}
				else return string.Empty;
			}
		}
		public string SnowSpec
		{
			get { return m_SnowSpec; }
			set { m_SnowSpec = value; }
		}		
		public string SnowDeepness
		{
			get
			{
				// Checked in order 100cm, 150cm, 200cm, so if SnowSpec held more than one of them,
				// the first match in this order wins; with none it returns an empty string.
				if (m_SnowSpec.IndexOf("100cm") != -1) return "100";
				else if (m_SnowSpec.IndexOf("150cm") != -1) return "150";
				else if (m_SnowSpec.IndexOf("200cm") != -1) return "200";
				else return string.Empty;
			}
		}
		/// <summary>
		/// Same substring search as SnowDeepness, for the class markers; 等級１ is tested before 等級２.
		/// </summary>
		public string SnowClass
		{
			get
			{
				if (m_SnowSpec.IndexOf("等級１") != -1) return "等級１";
				else if (m_SnowSpec.IndexOf("等級２") != -1) return "等級２";
				else return string.Empty;
			}
		}
		public float[] QuakeX
		{
			get { return m_QuakeX; }
			set { m_QuakeX = value; }
		}
		public float[] QuakeY
		{
			get { return m_QuakeY; }
			set { m_QuakeY = value; }
		}
		public float[] WindX
		{
			get { return m_WindX; }
			set { m_WindX = value; }
		}
		public float[] WindY
		{
			get { return m_WindY; }
			set { m_WindY = value; }
		}
		public string Policy
		{
			get { return m_Policy; }
			set { m_Policy = value; }
		}
		public DataTable DeadLoadItemTable
		{
			get { return m_DeadLoadItemTable; }
			set { m_DeadLoadItemTable = value; }
		}
		public DataTable LiveLoadItemTable
		{
			get { return m_LiveLoadItemTable; }
			set { m_LiveLoadItemTable = value; }
		}
		public DataTable DeadLoadTable
		{
			get { return m_DeadLoadTable; }
			set { m_DeadLoadTable = value; }
		}
		public DataTable LiveLoadTable
		{
			get { return m_LiveLoadTable; }
			set { m_LiveLoadTable = value; }
		}
		public DataTable SnowLoadTable
		{
			get { return m_SnowLoadTable; }
			set { m_SnowLoadTable = value; }
		}
		public DataTable HardwareTable
		{
			get { return m_HardwareTable; }
			set { m_HardwareTable = value; }
		}
		public DataTable QuakeTable
		{
			get { return m_QuakeTable; }
			set { m_QuakeTable = value; }
		}
		public DataTable WindTable
		{
			get { return m_WindTable; }
			set { m_WindTable = value; }
		}
		public DataTable ParameterTable
		{
			get { return m_ParameterTable; }
			set { m_ParameterTable = value; }
		}
		public float SnowDepth
		{
			get { return m_SnowDepth; }
			set { m_SnowDepth = value; }
		}
		public float SnowWeight
		{
			get { return m_SnowWeight; }
			set { m_SnowWeight = value; }
		}
		public float RoofPitchForSnow
		{
			get { return m_RoofPitchForSnow; }
			set { m_RoofPitchForSnow = value; }
		}
		public float LongDecreasingForSnow
		{
			get { return m_LongDecreasingForSnow; }
			set { m_LongDecreasingForSnow = value; }
		}
		public float ShortDecreasingForSnow
		{
			get { return m_ShortDecreasingForSnow; }
			set { m_ShortDecreasingForSnow = value; }
		}
		/// <summary>
		/// SnowLoad and the two scaled loads below call GetSnowLoad on every read, so they follow
		/// whatever current values that method uses.
		/// </summary>
		public float SnowLoad
		{
			get { return GetSnowLoad(); }
		}
		public float LongSnowLoad
		{
			// Scales by percent: a snow load of 2.0 with the default 70 gives 2.0 * 70 / 100 =
			// 1.4, and with the short default of 35 it gives 0.7.
			get { return GetSnowLoad() * m_LongDecreasingForSnow / 100.0f; }
		}
		public float ShortSnowLoad
		{
			get { return GetSnowLoad() * m_ShortDecreasingForSnow / 100.0f; }
		}
		#endregion
		#region 静的メソッド
		/// <summary>
		/// Returns true only when the first line of the fetched page that has "FootingDesigner_"
		/// followed by six date digits gives a date later than this assembly's file time; any other
		/// outcome, including any exception, gives false.
		/// </summary>
		public static bool ExistNewVersion()
		{
			Stream myStream = null;
			StreamReader myStreamReader = null;

			try
			{
				// Returns early without a request when no network interface is up, so offline
				// start-up does not wait for a web timeout.
				if (!System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable()) return false;

				// The assembly's own file write time stands in for its build date in the
				// comparison below.
				DateTime assemblyDate = File.GetLastWriteTimeUtc(System.Reflection.Assembly.GetExecutingAssembly().Location);
				assemblyDate += new TimeSpan(9, 0, 0);  //<-- UTC世界標準時から日本標準時に修正する

				string url = "https://vendor.example/";
				WebClient webClient = new WebClient();
				// The page is read as UTF-8 text one line at a time; the stream and reader are
				// closed in the finally block, even on an early return.
				myStream = webClient.OpenRead(url);
				myStreamReader = new StreamReader(myStream, System.Text.Encoding.UTF8);

				// Peek returns -1 at end of stream, which ends the loop when no usable marker line
				// is found.
				while (myStreamReader.Peek() != -1)
				{
					string line = myStreamReader.ReadLine().Trim();
					// The marker "FootingDesigner_" is 16 characters long, which is why the date
					// digits are read starting at index + 16.
					int index = line.IndexOf("FootingDesigner_");
					if (index != -1)
					{
						// A marker line with fewer than six characters after it is skipped, and
						// the search goes on to the next line.
						if (line.Substring(index + 16).Length >= 6)
						{
							string y_m_d_Code = line.Substring(index + 16, 6);
							// The six digits are read as yymmdd: "20" is put before the first two
							// to form the year, then month and day follow; a non-numeric or
							// invalid date throws and ends in the catch, returning false.
							int y = Convert.ToInt32("20" + y_m_d_Code.Substring(0, 2));
							int m = Convert.ToInt32(y_m_d_Code.Substring(2, 2));
							int d = Convert.ToInt32(y_m_d_Code.Substring(4, 2));
							DateTime compareDate = new DateTime(y, m, d);
							// Only the first full marker line is used: if its date is not later,
							// the loop breaks and the method returns false without checking later
							// lines.
							if (compareDate > assemblyDate) return true;
							else break;
						}
					}
				}

				return false;
			}
			catch
			{
				// Network, parse and date errors are all reported as "no new version", never
				// thrown to the caller.
				return false;
			}
			finally
			{
				// Both are closed whether the method returned early, broke out of the loop or
				// threw.
				if (myStream != null) myStream.Close();
				if (myStreamReader != null) myStreamReader.Close();
			}
		}
		/// <summary>
		/// Builds a label of a prefix, a hyphen and "x,y" from the point's layer; equality checks
		/// come before the substring checks, so the order of the branches decides which prefix a
		/// layer gets.
		/// </summary>
		public static string GetPointName(PointObject point)
		{
			string x = point.X.ToString();
			string y = point.Y.ToString();
			string xy = x + "," + y;

			// For a column layer the text after the first six characters is kept: layer "Column2"
			// at (10,20) gives "C2-10,20", and any layer not matched gives "X-" plus the
			// coordinates.
			if (point.Layer == LayerEnum.PointFooting.ToString())
				return "I-" + xy;
			else if (point.Layer.IndexOf("Column") != -1)
				return "C" + point.Layer.Substring(6) + "-" + xy;
			else if (point.Layer.IndexOf("Post") != -1)
				return "P-" + xy;
			else if (point.Layer == LayerEnum.VentHole.ToString())
				return "V-" + xy;
			else if (point.Layer == LayerEnum.AnchorBolt1.ToString())
				return "A-" + xy;
			else
				return "X-" + xy;
		}
		
		/// <summary>
		/// Labels a line as prefix plus "leftX,leftY|rightX,rightY", using the Left and Right ends
		/// rather than Start and End.
		/// </summary>
		public static string GetLineName(LineObject line)
		{
			string leftX = line.Left.X.ToString();
			string leftY = line.Left.Y.ToString();
			string rightX = line.Right.X.ToString();
			string rightY = line.Right.Y.ToString();
			string strLine = leftX + "," + leftY + "|" + rightX + "," + rightY;

			// A wall layer keeps the text after its first four characters, so "Wall1" gives "W1-"
			// and the coordinates.
			if (line.Layer == LayerEnum.LineFooting.ToString())
				return "C-" + strLine;
			else if (line.Layer.IndexOf("Wall") != -1)
				return "W" + line.Layer.Substring(4) + "-" + strLine;
			else if (line.Layer == LayerEnum.Opening.ToString())
				return "O-" + strLine;
			else
				return "X-" + strLine;
		}

		/// <summary>
		/// Labels a rectangle by its left-bottom corner only, so two rectangles on the same layer
		/// sharing that corner get the same name.
		/// </summary>
		public static string GetRectangleName(RectangleObject rect)
		{
			string leftX = rect.LeftBottom.X.ToString();
			string leftY = rect.LeftBottom.Y.ToString();
			string strLeftBottom = leftX + "," + leftY;

			// Slab layers are matched by equality before the "Floor" and "Roof" substring checks;
			// floor and roof layers keep their suffix after five or four characters.
			if (rect.Layer == LayerEnum.SlabArea.ToString())
				return "RS-" + strLeftBottom;
			else if (rect.Layer == LayerEnum.SlabBlock.ToString())
				return "RB-" + strLeftBottom;
			else if (rect.Layer.IndexOf("Floor") != -1)
				return "RF" + rect.Layer.Substring(5) + "-" + strLeftBottom;
			else if (rect.Layer.IndexOf("Roof") != -1)
				return "RR" + rect.Layer.Substring(4) + "-" + strLeftBottom;
			else
				return "RX-" + strLeftBottom;
		}

		/// <summary>
		/// Same scheme as GetRectangleName with a "P" prefix; the Outline, floor and roof branches
		/// put no hyphen before the coordinates, so layer "Floor1" at (0,0) gives "PF10,0".
		/// </summary>
		public static string GetPolygonName(PolygonObject polygon)
		{
			string leftX = polygon.LeftBottom.X.ToString();
			string leftY = polygon.LeftBottom.Y.ToString();
			string strLeftBottom = leftX + "," + leftY;

			// The layer name is compared and sliced as it stands; these branches expect a layer
			// name of at least the matched word's length.
			if (polygon.Layer == LayerEnum.Outline.ToString())
				return "PO" + strLeftBottom;
			else if (polygon.Layer == LayerEnum.SlabArea.ToString())
				return "PS-" + strLeftBottom;
			else if (polygon.Layer == LayerEnum.SlabBlock.ToString())
				return "PB-" + strLeftBottom;
			else if (polygon.Layer.IndexOf("Floor") != -1)
				return "PF" + polygon.Layer.Substring(5) + strLeftBottom;
			else if (polygon.Layer.IndexOf("Roof") != -1)
				return "PR" + polygon.Layer.Substring(4) + strLeftBottom;
			else
				return "PX-" + strLeftBottom;
		}

		/// <summary>
		/// Puts the story label in front of the grid position, taking the story from the last
		/// character of the layer name: layer "Column2" gives "2階  " followed by the location.
		/// </summary>
		public static string GetPointInfo(DrawingPanel dp, PointObject point, bool isReverse)
		{
			string Kai = point.Layer.Substring(point.Layer.Length - 1) + "階  ";
			return Kai + GetPointLocation(dp, point, isReverse);
		}

		/// <summary>
		/// Joins the two entries that GetNearBaseLine returns for the point, the first and second,
		/// with " , ".
		/// </summary>
		public static string GetPointLocation(DrawingPanel dp, PointObject point, bool isReverse)
		{
			string[] rowCol = GetNearBaseLine(dp, point.Point, isReverse);
			return rowCol[0] + " , " + rowCol[1];
		}

		/// <summary>
		/// Combines the grid line the line lies on, its span between grid lines, and its length as
		/// " (L=…)"; line.Info must be a Hashtable, or the cast throws.
		/// </summary>
		public static string GetLineInfo(DrawingPanel dp, LineObject line, bool isReverse)
		{
			// Range and length always come from the line itself, even when the SX branch below
			// swaps in other coordinates for the position.
			string Range = GetLineRange(dp, line, isReverse);
			string Length = " (L=" + line.GetLength().ToString() + ")";

			//外周ラインが諸事情で一周できない場合の処置
			if (((Hashtable)line.Info).ContainsKey("SX"))
			{
				// When Info has "SX", it must also have "SY", "EX" and "EY", and each must convert
				// to float; a missing key yields null, which Convert.ToSingle turns into 0.
				float SX = Convert.ToSingle(((Hashtable)line.Info)["SX"]);
				float SY = Convert.ToSingle(((Hashtable)line.Info)["SY"]);
				float EX = Convert.ToSingle(((Hashtable)line.Info)["EX"]);
				float EY = Convert.ToSingle(((Hashtable)line.Info)["EY"]);
				LineObject tempObject = new LineObject(new PointF(SX, SY), new PointF(EX, EY));
				// Only the stored start point matters for the position, since GetLineLocation
				// reads just the start of the line it is given.
				string pos = GetLineLocation(dp, tempObject, isReverse);
				return pos + " " + Range + Length;
			}
			else
			{
				string pos = GetLineLocation(dp, line, isReverse);
				return pos + " " + Range + Length;
			}
		}

		/// <summary>
		/// Finds the grid line through the line's start point and appends "通り"; a horizontal line
		/// is named by the second entry of GetNearBaseLine's result, any other line by the first.
		/// </summary>
		public static string GetLineLocation(DrawingPanel dp, LineObject line, bool isReverse)
		{
			string[] num = GetNearBaseLine(dp, line.Start, isReverse);
			if (line.IsHorizontal) return num[1] + "通り";
			else return num[0] + "通り";
		}

		/// <summary>
		/// Gives the span as "from～to" between the grid positions of the Left and Right ends, using
		/// the first entry for horizontal lines and the second for the others.
		/// </summary>
		public static string GetLineRange(DrawingPanel dp, LineObject line, bool isReverse)
		{
			string[] numL = GetNearBaseLine(dp, line.Left, isReverse);
			string[] numR = GetNearBaseLine(dp, line.Right, isReverse);
			// When isReverse is true the two ends are swapped, so the span reads from the Right
			// end's grid line to the Left end's.
			if (!isReverse)
			{
				if (line.IsHorizontal) return numL[0] + "～" + numR[0];
				else return numL[1] + "～" + numR[1];
			}
			else
			{
				if (line.IsHorizontal) return numR[0] + "～" + numL[0];
				else return numR[1] + "～" + numL[1];
			}
		}
		#endregion
	}
}
