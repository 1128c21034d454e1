namespace AxBritetorCtrlLib
{
	/// <summary>
	/// The event sink the wrapper connects to the control's event interface; that interface
	/// carries no event the wrapper raises.
	/// </summary>
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class AxBritetorCtrlEventMulticaster : BritetorCtrlLib._DBritetorCtrlEvents
	{
		private AxBritetorCtrl parent;

		public AxBritetorCtrlEventMulticaster(AxBritetorCtrl parent)
		{
			this.parent = parent;
		}
	}
}
