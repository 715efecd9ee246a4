/*
 * Starts the application: it checks the licence (a license key for the Standard edition, a fixed
 * trial end date otherwise), then opens the designer form, optionally loading a file named on the
 * command line. Static settings on Fd (profile, setup, serial, key, expiration date) are read and
 * written here before any Fd instance exists, so these calls must stay ahead of creating Fd. Every
 * failed check shows a message box and returns from Main, which ends the program without opening
 * the designer.
 */
using System;
using System.Windows.Forms;

namespace FootingDesigner
{
    internal static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            string extension;
            Fd fd = null;
            frmLicenseKey frmLicenseKey = null;
            frmDesigner frmDesigner = null;

            try
            {
                Application.EnableVisualStyles() ;
                Application.SetCompatibleTextRenderingDefault( false ) ;
                // Registers the code-page encoding provider so later Encoding lookups can find
                // legacy code pages that the runtime does not supply by default.
                System.Text.Encoding.RegisterProvider( System.Text.CodePagesEncodingProvider.Instance ) ;
                if ( Fd.Edition == "Standard" ) {
                    // マイドキュメントフォルダに設定ファイルのパスを取得する。
                    Fd.ReadProfile() ;

                    SYRALIO.LicenseKey licenseKey = new SYRALIO.LicenseKey() ;

                    licenseKey.OfflineCode = Fd.OfflineCode ;

                    // mac アドレスを取得する。
                    string macAddress = licenseKey.GetMacAddress() ;

                    // An empty MAC address means no LAN adapter was found; the program stops here,
                    // before any setup file is read.
                    if ( macAddress == string.Empty ) {
                        string message = "LANｱﾀﾞﾌﾟﾀが見つかりません。本ｱﾌﾟﾘｹｰｼｮﾝはLAN環境を必要とするため、\n" +
                            "ｱﾌﾟﾘｹｰｼｮﾝを起動できません。" ;
                        string title = Application.ProductName ;
                        MessageBoxButtons buttons = MessageBoxButtons.OK ;
                        MessageBoxIcon icon = MessageBoxIcon.Information ;
                        MessageBox.Show( message, title, buttons, icon ) ;
                        return ;
                    }

                    licenseKey.ProductsCode = Fd.ProductsCode ;
                    licenseKey.Shift = Fd.Shift ;

                    // Placeholder value; it is replaced either by the date from a valid stored key
                    // or by the date returned from the license key dialog.
                    DateTime expirationDate = new DateTime( 2000, 01, 01 ) ;

                    bool valid = false ;
                    bool expired = false ;

                    //設定ファイルを読み込む。
                    Fd.ReadSetup() ;

                    // The stored key is checked only when both serial and key are non-empty;
                    // otherwise valid stays false and the dialog below is shown.
                    if ( Fd.SerialCode != string.Empty && Fd.LicenseKey != string.Empty ) {
                        licenseKey.SerialCode = Fd.SerialCode ;
                        valid = licenseKey.CheckKey( Fd.LicenseKey ) ;
                        if ( valid ) {
                            expirationDate = licenseKey.ExpirationDate ;
                            // Strict comparison, so a key is still accepted on its expiration day
                            // and counts as expired from the next day.
                            expired = DateTime.Today > expirationDate ;
                        }
                    }

                    if ( expired ) {
                        {
                            string message = "ﾗｲｾﾝｽｷｰ有効期限 " + licenseKey.ExpirationDate.ToString( "yyyy/MM/dd" ) + " を過ぎています。" + 
                                "\n継続してご利用の場合は、新しいﾗｲｾﾝｽｷｰをご購入下さい。" ;
                            string title = Application.ProductName ;
                            MessageBoxButtons buttons = MessageBoxButtons.OK ;
                            MessageBoxIcon icon = MessageBoxIcon.Information ;
                            MessageBox.Show( message, title, buttons, icon ) ;
                        }
                    }

                    // Invalid or expired keys both lead to the dialog; with two bools, the
                    // non-short-circuit | gives the same result as ||.
                    if ( ! valid | expired ) {
                        // A serial is generated and saved only the first time, so the same serial
                        // is shown and reused on later starts.
                        if ( Fd.SerialCode == string.Empty ) {
                            Fd.SerialCode = licenseKey.GetSerialCode() ;
                            Fd.WriteSetup() ;
                        }
                        frmLicenseKey = new frmLicenseKey() ;
                        frmLicenseKey.SerialCode = Fd.SerialCode ;
                        frmLicenseKey.ShowDialog() ;
                        // Cancelling the dialog ends the program; otherwise its expiration date is
                        // used.
                        if ( ! frmLicenseKey.Cancel ) 
                            expirationDate = frmLicenseKey.ExpirationDate ;
                        else
                            return ;
                    }
                    // Stored on Fd before the Fd instance is created below.
                    Fd.ExpirationDate = expirationDate ;

                }
                else {
                    Fd.ExpirationDate = new DateTime( 2026, 03, 31 ) ;
                    // Same strict comparison as the key check, so the trial still runs on its last
                    // day.
                    if ( DateTime.Today > Fd.ExpirationDate ) {
                        string message = "試用期限 " + Fd.ExpirationDate.ToString( "yyyy/MM/dd" ) + " を過ぎています。" +
                            "\n継続してご利用の場合は、製品版をご購入下さい。" ;
                        string title = Application.ProductName ;
                        MessageBoxButtons buttons = MessageBoxButtons.OK ;
                        MessageBoxIcon icon = MessageBoxIcon.Information ;
                        MessageBox.Show( message, title, buttons, icon ) ;
                        return ;
                    }
                }
                fd = new Fd() ;

                //プログラム引数にファイル名（ユーザ選択ファイル名）が含まれていれば
                //指定されたファイルを開く。
                if ( args.Length == 1 ) {
                    if ( System.IO.File.Exists( args[ 0 ] ) ) {
                        extension = Fd.GetFileExtension( args[ 0 ], true ) ;
                        // Compared after ToUpper, so the extension match ignores case; any
                        // unlisted extension is taken as a SYRALIO file.
                        if ( extension.ToUpper() == "FTD" )
                            fd.FdFileName = args[ 0 ] ;
                        else if ( extension.ToUpper() == "FTD.XML" )
                            fd.FdFileName = args[ 0 ] ;
                        else if ( extension.ToUpper() == "CSV" )
                            fd.CsvFileName = args[ 0 ] ;
                        else
                            fd.SyralioFileName = args[ 0 ] ;
                    }
                }
                frmDesigner = new frmDesigner( fd ) ;
                // Shown modally, so Main returns, and the program ends, when the designer closes.
                frmDesigner.ShowDialog() ;
            }
            catch ( Exception error ) {
                // Any exception from startup or from the designer form is shown as a warning,
                // after which the program ends.
                MessageBox.Show( error.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning ) ;
            }
            finally {
            }
        }
    }
}
