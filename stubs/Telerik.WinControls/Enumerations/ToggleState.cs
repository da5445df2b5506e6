// Stand-in for the Telerik UI for WinForms library (not the real library), written from the
// program's calls: the check state of a RadTreeNode.
namespace Telerik.WinControls.Enumerations
{
    public enum ToggleState
    {
        Off,
        On,
        Indeterminate
    }
}
