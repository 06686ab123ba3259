// Stands in for the vendor's control library (Infragistics Windows Forms controls), built on Windows
// Forms: namespaces the program imports but takes nothing from.

namespace Infragistics.Win.UltraWinToolTip
{
	/// <summary>
	/// Makes the namespace exist for <c>using Infragistics.Win.UltraWinToolTip;</c> in
	/// EditClaims/FrmJob.TotalsAndHelpers.cs, which uses nothing from it.
	/// </summary>
	internal static class NamespaceMarker
	{
	}
}

namespace Infragistics.Win.UltraWinPrintPreviewDialog
{
	/// <summary>
	/// Makes the namespace exist for <c>using Infragistics.Win.UltraWinPrintPreviewDialog;</c> in
	/// EditClaims/FrmJob.InputEvents.cs, which uses nothing from it.
	/// </summary>
	internal static class NamespaceMarker
	{
	}
}
