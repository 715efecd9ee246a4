/*
 * Checks that NumericUpDownEx steps by one per button unless an UpClickEx or DownClickEx handler
 * sets Cancel, and that ReadOnly keeps the window background colour.
 */
using System.Drawing;
using SYRALIO;
using Xunit;

namespace FootingDesigner.Tests
{
	public class NumericUpDownExTests
	{
		[Fact]
		public void UpAndDownClicksStepUnlessAHandlerCancels()
		{
			using NumericUpDownEx nud = new() { Minimum = 0, Maximum = 10, Value = 5 };
			nud.UpButton();
			Assert.Equal( 6, nud.Value );

			nud.UpClickEx += ( s, e ) => e.Cancel = true;
			nud.UpButton();
			Assert.Equal( 6, nud.Value );

			bool cancelSeen = false;
			// Cancel arrives false in DownClickEx, so the step down goes ahead and the value drops
			// from 6 to 5.
			nud.DownClickEx += ( s, e ) => { cancelSeen |= e.Cancel; };
			nud.DownButton();
			Assert.Equal( 5, nud.Value );
			Assert.False( cancelSeen );
		}

		[Fact]
		public void ReadOnlyKeepsTheWindowBackground()
		{
			using NumericUpDownEx nud = new();
			nud.ReadOnly = true;
			Assert.True( nud.ReadOnly );
			Assert.Equal( SystemColors.Window, nud.BackColor );
		}
	}
}
