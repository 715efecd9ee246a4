using System.IO;
using System.Windows.Forms;
using Xunit;

namespace FootingDesigner.Tests
{
	public class DesignerTests
	{
		[Fact]
		public void MainWindowOpensWithItsMenusAndGrid()
		{
			using Designer d = new();
			Assert.True( d.Form.Visible );
			Assert.Equal( 2, d.Dp.BaseLines.Count );
			using Dialogs dialogs = new( Dialogs.Press( "OK" ) );
			MessageBox.Show( "probe", "probe", MessageBoxButtons.OKCancel );
			Assert.Single( dialogs.Seen );
		}
	}
}
