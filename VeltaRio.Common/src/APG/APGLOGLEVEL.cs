namespace Veltario.APG.Framework.APG
{
	/// <summary>
	/// Logging level of the DMS file layer (modAvb32.mLogLevel, ApgGeneral.SetLogLevel).
	/// </summary>
	public enum APGLOGLEVEL
	{
		NONE = 0
	}
}
