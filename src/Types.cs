namespace SampleFreq
{
	/// <summary>
	/// What the main window holds. IDLE is 0, the state STATE starts in; NO_DB names the same
	/// nothing-loaded state.
	/// </summary>
	public enum state
	{
		IDLE = 0,
		NO_DB = IDLE,
		NO_IMAGE,
		IMAGE_LOADED,
		REF_IMAGE_LOADED,
		MEAS_MADE
	}

	public enum load_state
	{
		NOT_LOADED,
		LOADING,
		LOADED
	}

	public enum pstat
	{
		UNDEF,
		YES,
		NO,
		fYES
	}

	public enum errors
	{
		ok
	}

	public struct MData
	{
	}

	public struct DataBaseInfo
	{
	}
}
