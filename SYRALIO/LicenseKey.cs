/*
 * Encodes and decodes license strings built from a network adapter's hardware address, a product
 * code and an expiry month, over a 36-character alphabet of digits followed by uppercase letters.
 * Most codes are a one-character head, a body and a one-character parity checksum tail. The body
 * is shifted by a number of alphabet positions, then reversed and half-swapped, and the decoders
 * undo these steps in the opposite order. GetSerialCode builds a serial from the local adapter.
 * GetKey and GetOptionKey read m_SerialCode and m_ExpirationDate to build keys, while CheckKey and
 * CheckOptionKey decode keys, compare them with the live adapter and, on success, set
 * m_ExpirationDate.
 */
using System;

namespace SYRALIO
{
	/// <summary>
	/// ライセンスファイル操作クラス。
	/// </summary>
	public class LicenseKey
	{

		/// <summary>
		/// Overwritten as a side effect by GetKey, GetOptionKey and a successful CheckKey.
		/// </summary>
		private string		m_MacAddress;

		/// <summary>
		/// Alphabet filled by Initialize; a character's index is its value for shifting and for the
		/// checksum.
		/// </summary>
		private char[]		m_C = null;
		private string		m_ProductsCode = string.Empty;
		private string		m_SerialCode = string.Empty;
		private string		m_OfflineCode = string.Empty;
		/// <summary>
		/// GetKey and GetOptionKey format this as a six-digit year-month string. The checkers
		/// replace it with the last day of the decoded month.
		/// </summary>
		private DateTime	m_ExpirationDate = new DateTime( 2000, 1, 1 );
		/// <summary>
		/// Added to the shift of every key. GetOptionKey and CheckOptionKey overwrite it from the
		/// option code.
		/// </summary>
		private int			m_Shift = 0;
		/// <summary>
		/// Fixed shift used both to encode the offline code and to decode it in GetMacAddress.
		/// </summary>
		private int			m_OfflineShift = 28;

		/// <summary>
		/// コンストラクタ。
		/// </summary>
		public LicenseKey()
		{

			Initialize();

		}

		/// <summary>
		/// 製品コードを取得、設定します。
		/// </summary>
		public string ProductsCode
		{

			get
			{

				return m_ProductsCode;

			}
			set
			{

				m_ProductsCode = value;

			}

		}

		/// <summary>
		/// シリアルコードを取得、設定します。
		/// </summary>
		public string SerialCode
		{

			get
			{

				return m_SerialCode;

			}
			set
			{

				m_SerialCode = value;

			}

		}

		/// <summary>
		/// オフラインコードを取得、設定します。
		/// </summary>
		public string OfflineCode
		{

			get
			{

				return m_OfflineCode;

			}
			set
			{

				m_OfflineCode = value;

			}

		}

		/// <summary>
		/// Mac アドレスを取得、設定します。
		/// </summary>
		public string MacAddress
		{

			get
			{

				return m_MacAddress;

			}
			set
			{

				m_MacAddress = value;

			}

		}

		/// <summary>
		/// 有効期限を取得、設定します。
		/// </summary>
		public DateTime ExpirationDate
		{

			get
			{

				return m_ExpirationDate;

			}
			set
			{

				m_ExpirationDate = value;

			}

		}

		/// <summary>
		/// シフト値を取得、設定します。
		/// </summary>
		public int Shift
		{

			get
			{

				return m_Shift;

			}
			set
			{

				m_Shift = value;

			}

		}

		/// <summary>
		/// シリアルコードを作成します。
		/// </summary>
		/// <returns></returns>
		public string GetSerialCode()
		{

			try
			{

				// An empty result means either no adapter was found or the lookup failed; both
				// cases stop here with the message.
				string s0 = this.GetMacAddress();
				if ( s0 == string.Empty )
				{

					string msg = "LANｱﾀﾞﾌﾟﾀが見つかりません。本ｱﾌﾟﾘｹｰｼｮﾝはLAN環境を必要とするため、\nｱﾌﾟﾘｹｰｼｮﾝを起動できません。";
					throw new ApplicationException( msg );

				}

				// Keeps the last digit of the current minute; for example, minute 37 formats as
				// "37" and gives "7". A digit of 0 becomes a shift of 10, so the shift is never
				// zero.
				string s1 = DateTime.Now.Minute.ToString( "00" ).Substring( 1 );
				int n = System.Convert.ToInt32( s1 );
				if ( n == 0 ) n = 10;
				// The checksum is taken over the plain address, before any shifting.
				string s2 = this.GetCheckSum( s0 );
				// The product code must have at least three characters. Its first three characters
				// go before the address and the rest after it.
				string s3 = m_ProductsCode.Substring( 0, 3 );
				string s4 = m_ProductsCode.Substring( 3 );
				string s5 = s3 + s0 + s4;

				// Characters outside the alphabet become '-'. The address from GetMacAddress is
				// already uppercase.
				char[] ch = s5.ToCharArray();
				for ( int i = 0; i < ch.Length; i++ )
				{

					ch[i] = this.GetShift( ch[i], n );

				}
				string s6 = new string( ch );
				// Reverse and then swap. Both steps are their own inverse, so the decoders undo
				// them by applying swap and then reverse.
				string s7 = GetReverse( s6 );
				string s8 = GetSwap( s7 );

				// Result: minute digit, then the encoded body, then the checksum character.
				return s1 + s8 + s2;

			}
			catch ( Exception ex )
			{

				throw new ApplicationException( ex.Message );

			}

		}

		/// <summary>
		/// 本ｱﾌﾟﾘｹｰｼｮﾝの解除ｷｰを作成します。
		/// </summary>
		/// <returns></returns>
		public string GetKey()
		{

			try
			{

				// 先頭を数値に変換
				string s0 = m_SerialCode.Substring( 0, 1 );
				// The serial's head digit is the shift used when it was built; a head of 0 stands
				// for 10.
				int n = System.Convert.ToInt32( s0 );
				if ( n == 0 ) n = 10;

				// 末尾を取得
				string s1 = m_SerialCode.Substring( m_SerialCode.Length - 1 );

				// 中間部をﾗｲｾﾝｽ文字列に
				string s2 = m_SerialCode.Substring( 1, m_SerialCode.Length - 2 );
				// Undoes the serial's encoding: swap, reverse, then shift back by n.
				s2 = GetSwap( s2 );
				s2 = GetReverse( s2 );
				char[] ch = s2.ToCharArray();
				for ( int i = 0; i < ch.Length; i++ )
				{

					ch[i] = this.GetShift( ch[i], -n );

				}
				s2 = new string( ch );
				// Drops three characters from each end, so the address comes out right only for
				// serials built with a six-character product code.
				m_MacAddress = s2.Substring( 3, s2.Length - 6 );

				// ﾗｲｾﾝｽ文字列を作成
				string s5 = "1";
				// The year-month digits YYYYMM are split into YYY and YMM. Each part is glued to
				// one half of the product code.
				string s3 = m_ExpirationDate.ToString( "yyyyMM" );

				string s4 = s3.Substring( 0, 3 ) + m_ProductsCode.Substring( 0, 3 );
				string s6 = s3.Substring( 3 ) + m_ProductsCode.Substring( 3 );
				int shift = m_Shift;
				// In an even year the head flag becomes "0", the two blocks change places and the
				// shift gains n. In an odd year the flag is "1" and the shift is m_Shift alone.
				// CheckKey reads this flag to choose its shift and block order.
				if ( m_ExpirationDate.Year % 2 == 0 )
				{

					s5 = "0";
					s4 = s3.Substring( 3 ) + m_ProductsCode.Substring( 3 );
					s6 = s3.Substring( 0, 3 ) + m_ProductsCode.Substring( 0, 3 );
					shift = m_Shift + n;

				}
				// The body is the first block, then the address, then the second block. It is
				// shifted, reversed and swapped the same way as a serial.
				string s7 = s4 + m_MacAddress + s6;

				ch = s7.ToCharArray();
				for ( int i = 0; i < ch.Length; i++ )
				{

					ch[i] = this.GetShift( ch[i], shift );

				}
				string s8 = new string( ch );
				string s9 = GetReverse( s8 );
				string s10 = GetSwap( s9 );

				// The tail is the serial's own checksum character, which is the address checksum,
				// so CheckKey can test it against the decoded address.
				return s5 + s10 + s1;

			}
			catch ( Exception ex )
			{

				throw new ApplicationException( ex.Message );

			}

		}

		/// <summary>
		/// オプションｺｰﾄﾞの解除ｷｰを作成します。(有効期間は本ｱﾌﾟﾘｹｰｼｮﾝに依存)
		/// </summary>
		/// <param name="optionCode">オプションコード</param>
		/// <returns>解除キー</returns>
		public string GetOptionKey( string optionCode )
		{

			try
			{

				// Option code layout: characters 3 to 5 are the option's code, character 6 selects
				// the body transforms, and everything from index 7 is an integer shift. That
				// integer is stored in m_Shift as a side effect. The code must therefore have at
				// least eight characters.
				string s0 = optionCode.Substring( 3, 3 );		// ｵﾌﾟｼｮﾝ固有のｺｰﾄﾞ
				string s1 = optionCode.Substring( 6, 1 );
				m_Shift = System.Convert.ToInt32( optionCode.Substring( 7 ) );

				// 先頭を数値に変換
				string s2 = m_SerialCode.Substring( 0, 1 );
				int n = System.Convert.ToInt32( s2 );
				if ( n == 0 ) n = 10;

				// 末尾を取得
				string s8 = m_SerialCode.Substring( m_SerialCode.Length - 1 );

				// 中間部をﾗｲｾﾝｽ文字列に
				string s3 = m_SerialCode.Substring( 1, m_SerialCode.Length - 2 );
				s3 = GetSwap( s3 );
				s3 = GetReverse( s3 );
				char[] ch = s3.ToCharArray();
				for ( int i = 0; i < ch.Length; i++ )
				{

					ch[i] = this.GetShift( ch[i], -n );

				}
				s3 = new string( ch );

				m_MacAddress = s3.Substring( 3, s3.Length - 6 );

				// Keeps every other address character: serials whose raw head digit is even keep
				// the even indexes, and odd heads keep the odd indexes. A 12-character address
				// becomes 6 characters.
				char[] chMac = m_MacAddress.ToCharArray();
				System.Text.StringBuilder mac = new System.Text.StringBuilder();
				for ( int i = 0; i < chMac.Length; i++ )
				{

					if ( System.Convert.ToInt32( s2 ) % 2 == 0 )
					{

						if ( i % 2 == 0 ) mac.Append( chMac[i] );

					}
					else
					{

						if ( i % 2 != 0 ) mac.Append( chMac[i] );

					}

				}
				string s4 = mac.ToString();

				// ﾗｲｾﾝｽ文字列を作成
				string s9 = m_ExpirationDate.ToString( "yyyyMM" );

				// A nine-character block, YYY plus the option code plus YMM, placed after the
				// first three kept address characters.
				string s5 = s9.Substring( 0, 3 ) + s0 + s9.Substring( 3 );
				string s6 = s4.Substring( 0, 3 ) + s5 + s4.Substring( 3 );
				// The flags are the opposite of GetKey's. An odd year gives "0" with the shift
				// raised by n, and an even year gives "1" with m_Shift alone.
				string s7 = "0";
				int shift = m_Shift + n;
				if ( m_ExpirationDate.Year % 2 == 0 )
				{

					s7 = "1";
					shift = m_Shift;

				}

				chMac = s6.ToCharArray();
				for ( int i = 0; i < chMac.Length; i++ )
				{

					chMac[i] = this.GetShift( chMac[i], shift );

				}
				string s10 = new string( chMac );
				// Character 6 of the option code picks the transforms: "1" swaps, "2" reverses,
				// "3" swaps and then reverses, and any other value applies neither. CheckOptionKey
				// undoes them in reverse order.
				if ( s1 == "1" || s1 == "3" ) s10 = GetSwap( s10 );
				if ( s1 == "2" || s1 == "3" ) s10 = GetReverse( s10 );

				return s7 + s10 + s8;

			}
			catch ( Exception ex )
			{

				throw new ApplicationException( ex.Message );

			}

		}

		/// <summary>
		/// オフラインコードを作成します。
		/// </summary>
		/// <returns>オフラインコード</returns>
		public string GetOfflineCode()
		{

			// The address comes from the stored serial, not from the adapter. The output is a
			// checksum character followed by the shifted, swapped address; for a 12-character
			// address that is 13 characters, the length GetMacAddress looks for.
			string mac = this.GetMacAddress( m_SerialCode );
			string checkSum = this.GetCheckSum( mac );
			char[] ch = mac.ToCharArray();
			for ( int i = 0; i < ch.Length; i++ )
			{

				ch[i] = this.GetShift( ch[i], m_OfflineShift );

			}
			string s = new string( ch );
			s = this.GetSwap( s );
			s = checkSum + s;

			return s;

		}

		/// <summary>
		/// シリアルコードをﾁｪｯｸします。
		/// </summary>
		/// <param name="serialCode">シリアルコード</param>
		/// <returns>正当性</returns>
		public bool CheckSerialCode( string serialCode )
		{

			try
			{

				// 先頭を数値に変換
				string s0 = serialCode.Substring( 0, 1 );
				// Decodes the serial the same way GetKey does. It is valid only if its tail
				// matches the checksum of the decoded address and the outer three characters on
				// each side equal m_ProductsCode.
				int n = System.Convert.ToInt32( s0 );
				if ( n == 0 ) n = 10;

				// 末尾を取得
				string s1 = serialCode.Substring( serialCode.Length - 1 );

				// 中間部をﾗｲｾﾝｽ文字列に
				string s2 = serialCode.Substring( 1, serialCode.Length - 2 );
				string s3 = GetSwap( s2 );
				string s4 = GetReverse( s3 );
				char[] ch = s4.ToCharArray();
				for ( int i = 0; i < ch.Length; i++ )
				{

					ch[i] = this.GetShift( ch[i], -n );

				}
				string s = new string( ch );
				// Any exception, such as a string that is too short or a head that is not a digit,
				// is caught below and yields false.
				string productsCode = s.Substring( 0, 3 ) + s.Substring( s.Length - 3 );
				string macAddress = s.Substring( 3, s.Length - 6 );

				if ( s1 != GetCheckSum( macAddress ) ) return false;
				if ( productsCode != m_ProductsCode ) return false;

				return true;

			}
			catch
			{

				return false;

			}

		}

		/// <summary>
		/// ﾗｲｾﾝｽｷｰをﾁｪｯｸします。
		/// </summary>
		/// <param name="key">ﾗｲｾﾝｽｷｰ</param>
		/// <returns>正当性</returns>
		public bool CheckKey( string key )
		{

			try
			{

				// 先頭を数値に変換
				string s0 = m_SerialCode.Substring( 0, 1 );
				// n comes from the stored serial, so SerialCode must be set before a key is
				// checked.
				int n = System.Convert.ToInt32( s0 );
				if ( n == 0 ) n = 10;

				// 旧ｼﾌﾄ値対応を考慮して、開始ﾌﾗｸﾞを取得
				string s1 = key.Substring( 0, 1 );
				int shift = m_Shift;
				if ( s1 == "0" ) shift = m_Shift + n;

				// 末尾はﾁｪｯｸｻﾑ
				string s2 = key.Substring( key.Length - 1 );

				// 中間部をﾗｲｾﾝｽ文字列に
				string s3 = key.Substring( 1, key.Length - 2 );
				// Undoes GetKey's encoding with the shift chosen from the head flag.
				string s4 = GetSwap( s3 );
				string s5 = GetReverse( s4 );
				char[] ch = s5.ToCharArray();
				for ( int i = 0; i < ch.Length; i++ )
				{

					ch[i] = this.GetShift( ch[i], -shift );

				}
				string s = new string( ch );
				// The first and last six characters are the date and product blocks, and the
				// middle is the address. The body must have at least 12 characters, or Substring
				// throws and the result is false.
				string s6 = s.Substring( 0, 6 );
				string s7 = s.Substring( s.Length - 6 );
				string macAddress = s.Substring( 6, s.Length - 12 );
				string s8 = s6.Substring( 0, 3 ) + s7.Substring( 0, 3 );
				string s9 = s6.Substring( 3 ) + s7.Substring( 3 );
				// Flag "0" marks an even-year key, whose blocks were exchanged, so they are put
				// back before the date and product code are read.
				if ( s1 == "0" )
				{

					s8 = s7.Substring( 0, 3 ) + s6.Substring( 0, 3 );
					s9 = s7.Substring( 3 ) + s6.Substring( 3 );

				}

				// The decoded address must match the live result of GetMacAddress(), which can
				// come from the offline code when there is no connection.
				if ( s2 != GetCheckSum( macAddress ) ) return false;
				if ( macAddress != this.GetMacAddress() ) return false;
				if ( s9 != m_ProductsCode ) return false;

				// 解除日時
				int year = 0;
				int month = 0;
				// The date part must be numeric, with a year from 2000 to 2100 and a month from 1
				// to 12.
				if ( Microsoft.VisualBasic.Information.IsNumeric( s8 ) )
				{

					year = System.Convert.ToInt32( s8.Substring( 0, 4 ) );
					month = System.Convert.ToInt32( s8.Substring( 4 ) );
					if ( year < 2000 || year > 2100 || month < 1 || month > 12 ) return false;

				}
				else
				{

					return false;

				}

				m_MacAddress = macAddress;
				// Moves to the last day of the month: the first day, plus one month, minus one
				// day. Month 2 of a leap year gives day 29. Stored only when every check passes.
				m_ExpirationDate = new DateTime( year, month, 1 ).AddMonths( 1 ).AddDays( -1 );

				return true;

			}
			catch
			{

				return false;

			}

		}

		/// <summary>
		/// オプションのﾗｲｾﾝｽｷｰをﾁｪｯｸします。
		/// </summary>
		/// <param name="optionCode">オプションコード</param>
		/// <param name="key">ﾗｲｾﾝｽｷｰ</param>
		/// <returns>正当性</returns>
		public bool CheckOptionKey( string optionCode, string key )
		{

			try
			{

				// Same option code layout as in GetOptionKey; this call also overwrites m_Shift.
				string s0 = optionCode.Substring( 3, 3 );		// ｵﾌﾟｼｮﾝ固有のｺｰﾄﾞ
				string s1 = optionCode.Substring( 6, 1 );
				m_Shift = System.Convert.ToInt32( optionCode.Substring( 7 ) );

				// 先頭を数値に変換
				string s2 = m_SerialCode.Substring( 0, 1 );
				int n = System.Convert.ToInt32( s2 );
				if ( n == 0 ) n = 10;

				// 旧ｼﾌﾄ値対応を考慮して、開始ﾌﾗｸﾞを取得
				string s3 = key.Substring( 0, 1 );
				int shift = m_Shift;
				if ( s3 == "0" ) shift = m_Shift + n;

				// 末尾はﾁｪｯｸｻﾑ
				string s9 = key.Substring( key.Length - 1 );

				// 中間部をﾗｲｾﾝｽ文字列に
				string s4 = key.Substring( 1, key.Length - 2 );
				// Undoes GetOptionKey's transforms in reverse order: reverse first, then swap.
				if ( s1 == "2" || s1 == "3" ) s4 = GetReverse( s4 );
				if ( s1 == "1" || s1 == "3" ) s4 = GetSwap( s4 );
				char[] ch = s4.ToCharArray();
				for ( int i = 0; i < ch.Length; i++ )
				{

					ch[i] = this.GetShift( ch[i], -shift );

				}
				s4 = new string( ch );
				// The body is three address characters, the nine-character date and option block,
				// and the remaining address characters. The address is read as the first three
				// plus the last three characters, which fits a six-character thinned address.
				string s5 = s4.Substring( 3, 9 );
				string s6 = s4.Substring( 0, 3 ) + s4.Substring( s4.Length - 3 );
				string s7 = s5.Substring( 0, 3 ) + s5.Substring( s5.Length - 3 );
				string s8 = s5.Substring( 3, 3 );

				// Thins the live adapter address in the same way GetOptionKey did, so it can be
				// compared with the address in the key.
				ch = this.GetMacAddress().ToCharArray();
				System.Text.StringBuilder mac = new System.Text.StringBuilder();
				for ( int i = 0; i < ch.Length; i++ )
				{

					if ( System.Convert.ToInt32( s2 ) % 2 == 0 )
					{

						if ( i % 2 == 0 ) mac.Append( ch[i] );

					}
					else
					{

						if ( i % 2 != 0 ) mac.Append( ch[i] );

					}

				}

				// The checksum is compared against the full live address, not the thinned one.
				if ( s9 != GetCheckSum( this.GetMacAddress() ) ) return false;
				if ( mac.ToString() != s6 ) return false;
				if ( s8 != s0 ) return false;

				// 解除日時
				int year = 0;
				int month = 0;
				if ( Microsoft.VisualBasic.Information.IsNumeric( s7 ) )
				{

					year = System.Convert.ToInt32( s7.Substring( 0, 4 ) );
					month = System.Convert.ToInt32( s7.Substring( 4 ) );
					if ( year < 2000 || year > 2100 || month < 1 || month > 12 ) return false;

				}
				else
				{

					return false;

				}

				// Same month-end expiry rule as CheckKey. m_MacAddress is left unchanged here.
				m_ExpirationDate = new DateTime( year, month, 1 ).AddMonths( 1 ).AddDays( -1 );

				return true;

			}
			catch
			{

				return false;

			}

		}

		/// <summary>
		/// ｼﾘｱﾙｺｰﾄﾞから製品ｺｰﾄﾞを取得します。
		/// </summary>
		/// <param name="sc">シリアルコード</param>
		/// <returns>製品コード</returns>
		public string GetProductsCode( string sc )
		{

			try
			{

				// 先頭を数値に変換
				string s0 = sc.Substring( 0, 1 );
				// Uses the same decoding as CheckSerialCode but skips validation. Any failure
				// returns an empty string.
				int n = System.Convert.ToInt32( s0 );
				if ( n == 0 ) n = 10;

				// 末尾を取得
				string s1 = sc.Substring( sc.Length - 1 );

				// 中間部をﾗｲｾﾝｽ文字列に
				string s2 = sc.Substring( 1, sc.Length - 2 );
				string s3 = GetSwap( s2 );
				string s4 = GetReverse( s3 );
				char[] ch = s4.ToCharArray();
				for ( int i = 0; i < ch.Length; i++ )
				{

					ch[i] = this.GetShift( ch[i], -n );

				}
				string s = new string( ch );
				string productsCode = s.Substring( 0, 3 ) + s.Substring( s.Length - 3 );

				return productsCode;

			}
			catch
			{

				return string.Empty;

			}

		}

		/// <summary>
		/// MACｱﾄﾞﾚｽを取得します。
		/// </summary>
		/// <returns>MACｱﾄﾞﾚｽ</returns>
		public string GetMacAddress()
		{

			try
			{

				// Takes the first IP-enabled adapter with a non-null MACAddress. The
				// colon-separated form is turned into 12 uppercase characters.
				string wmi = "SELECT * FROM Win32_NetworkAdapterConfiguration WHERE IPEnabled=TRUE";
				System.Management.ManagementObjectSearcher mmo = new System.Management.ManagementObjectSearcher( wmi );
				string adapterPhysicalAddress = string.Empty;
				string macAddress = string.Empty;
				foreach ( System.Management.ManagementObject mm in mmo.Get() )
				{

					if ( mm["MACAddress"] != null )
					{

						adapterPhysicalAddress = mm["MACAddress"].ToString();
						break;

					}

				}
				macAddress = adapterPhysicalAddress.Replace( ":", string.Empty ).ToUpper();

				// ｵﾌﾗｲﾝでﾃﾞﾊﾞｲｽがない状態の場合
				if ( !IsInternetConnected() )
				{

					// Consulted only when the connectivity check fails. Thirteen characters means
					// one checksum character plus a 12-character address. The decode drops the
					// checksum, swaps, which is its own inverse, and shifts back; the adapter
					// address is replaced only if the checksum matches.
					if ( m_OfflineCode.Length == 13 )
					{

						string s = m_OfflineCode;
						string checkSum = s.Substring( 0, 1 );
						s = s.Substring( 1 );
						s = GetSwap( s );
						char[] ch = s.ToCharArray();
						for ( int i = 0; i < ch.Length; i++ )
						{

							ch[i] = this.GetShift( ch[i], -m_OfflineShift );

						}
						s = new string( ch );

						if ( GetCheckSum( s ) == checkSum ) macAddress = s;

					}

				}

				return macAddress;

			}
			catch
			{

				// Any failure returns an empty string, which GetSerialCode reports as a missing
				// adapter.
				return string.Empty;

			}

		}

		/// <summary>
		/// シリアルコードからMACｱﾄﾞﾚｽを取得します。
		/// </summary>
		/// <param name="serialCode">シリアルコード</param>
		/// <returns>MACアドレス</returns>
		public string GetMacAddress( string serialCode )
		{

			try
			{

				// 先頭を数値に変換
				string s0 = serialCode.Substring( 0, 1 );
				// Same decoding as CheckSerialCode, with no checksum or product test; three
				// characters are dropped from each end of the decoded body.
				int n = System.Convert.ToInt32( s0 );
				if ( n == 0 ) n = 10;

				// 中間部をﾗｲｾﾝｽ文字列に
				string s2 = serialCode.Substring( 1, serialCode.Length - 2 );
				string s3 = GetSwap( s2 );
				string s4 = GetReverse( s3 );
				char[] ch = s4.ToCharArray();
				for ( int i = 0; i < ch.Length; i++ )
				{

					ch[i] = this.GetShift( ch[i], -n );

				}
				string s = new string( ch );
				string macAddress = s.Substring( 3, s.Length - 6 );

				return macAddress;

			}
			catch
			{

				return string.Empty;

			}

		}

		/// <summary>
		/// 初期化
		/// </summary>
		private void Initialize()
		{

			// Indexes 0 to 35 hold the digits and then the uppercase letters, so each character's
			// value is its position in this array.
			m_C = new char[36];
			m_C[0] = '0';
			m_C[1] = '1';
			m_C[2] = '2';
			m_C[3] = '3';
			m_C[4] = '4';
			m_C[5] = '5';
			m_C[6] = '6';
			m_C[7] = '7';
			m_C[8] = '8';
			m_C[9] = '9';
			m_C[10] = 'A';
			m_C[11] = 'B';
			m_C[12] = 'C';
			m_C[13] = 'D';
			m_C[14] = 'E';
			m_C[15] = 'F';
			m_C[16] = 'G';
			m_C[17] = 'H';
			m_C[18] = 'I';
			m_C[19] = 'J';
			m_C[20] = 'K';
			m_C[21] = 'L';
			m_C[22] = 'M';
			m_C[23] = 'N';
			m_C[24] = 'O';
			m_C[25] = 'P';
			m_C[26] = 'Q';
			m_C[27] = 'R';
			m_C[28] = 'S';
			m_C[29] = 'T';
			m_C[30] = 'U';
			m_C[31] = 'V';
			m_C[32] = 'W';
			m_C[33] = 'X';
			m_C[34] = 'Y';
			m_C[35] = 'Z';

		}

		/// <summary>
		/// ﾁｪｯｸｻﾑ
		/// </summary>
		/// <param name="s">ﾃﾞｰﾀ</param>
		/// <returns>ﾁｪｯｸｻﾑ値</returns>
		private string GetCheckSum( string s )
		{

			// The parity of the sum of alphabet indexes after uppercasing; characters outside the
			// alphabet add nothing. For example, "1A" gives 1 + 10 = 11, which is odd, so the
			// result is "1".
			int sum = 0;
			s = s.ToUpper();
			char[] ch = s.ToCharArray();

			for ( int j = 0; j < ch.Length; j++ )
			{

				for ( int i = 0; i < m_C.Length; i++ )
				{

					if ( ch[j] == m_C[i] )
					{

						sum = sum + i;
						break;

					}

				}

			}

			if ( sum % 2 != 0 ) return "1";
			else
				return "0";

		}

		/// <summary>
		/// シフト
		/// </summary>
		/// <param name="c">文字</param>
		/// <param name="n">シフトする文字数分</param>
		/// <returns>シフト後の文字</returns>
		private char GetShift( char c, int n )
		{

			// Wraps around only once: 'Z' (35) plus 3 gives 38, then 2, which is '2'; '1' minus 3
			// gives -2, then 34, which is 'Y'. A shift that moves an index more than one alphabet
			// length out of range throws IndexOutOfRangeException. A character outside the
			// alphabet returns '-'.
			for ( int i = 0; i < m_C.Length; i++ )
			{

				if ( c == m_C[i] )
				{

					int index = i + n;
					if ( index < 0 ) index = index + m_C.Length;
					if ( index > (m_C.Length - 1) ) index = index - m_C.Length;
					return m_C[index];

				}

			}

			return '-';

		}

		/// <summary>
		/// 逆順
		/// </summary>
		/// <param name="s">文字列</param>
		/// <returns>逆順にした値</returns>
		private string GetReverse( string s )
		{

			char[] ch0 = s.ToCharArray();
			char[] ch1 = new char[ch0.Length];
			for ( int i = 0; i < ch1.Length; i++ )
			{

				ch1[i] = ch0[ch0.Length - 1 - i];

			}

			return new string( ch1 );

		}

		/// <summary>
		/// Swap
		/// </summary>
		/// <param name="s">文字列</param>
		/// <returns>Swap後の値</returns>
		private string GetSwap( string s )
		{

			// Exchanges the halves and keeps any middle character in place: "ABCDE" becomes
			// "DECAB" and "ABCD" becomes "CDAB". Applying it twice restores the input.
			int n = s.Length / 2;
			string s0 = s.Substring( 0, n );		// 分割1
			string s1 = string.Empty;				// 分割2
			string s2 = s.Substring( n );			// 分割3

			if ( s.Length % 2 != 0 )		// 奇数
			{

				s1 = s.Substring( n, 1 );
				s2 = s.Substring( n + 1 );

			}

			return s2 + s1 + s0;

		}

		/// <summary>
		/// インターネットに接続されているかを調べる
		/// </summary>
		/// <returns>接続状態</returns>
		private bool IsInternetConnected()
		{

			// Sends a HEAD request to a fixed web address. Any response received without an
			// exception counts as connected; errors, including those GetResponse throws for error
			// status codes, return false. The response is closed in the finally block.
			string url = @"http://www.yahoo.co.jp/";

			// HttpWebRequestオブジェクトの作成
			System.Net.HttpWebRequest webreq = null;
			System.Net.HttpWebResponse webres = null;
			try
			{

				webreq = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);
				// HTTPメソッドとして、HEADメソッドを指定
				webreq.Method = "HEAD";

				// サーバーからの応答を受信するためのHttpWebResponseを取得
				webres = (System.Net.HttpWebResponse)webreq.GetResponse();

				// WebResponseのStatusCodeを表示
				System.Console.WriteLine(webres.StatusCode);

				return true;

			}
			catch (Exception)
			{

				return false;

			}
			finally
			{

				// 応答を閉じる
				if ( webres != null ) webres.Close();
			}

		}

	}

}
