namespace BlueScan
{
	/// <summary>
	/// Device Type: if its remote or local
	/// </summary>
	public enum EDeviceType : int
	{
		Remote = 0x02,
		Local  = 0x01,
		/// <summary>
		/// All equals Local | Remote, so bit tests match both.
		/// </summary>
		All    = 0x03,
	}


    /// <summary>
    /// The level of detail to retrive about the remote device
    /// </summary>
    public enum EDeviceInfo : int
    {
        Details  = 0x01,
        Services = 0x02,
        /// <summary>
        /// All equals Details | Services.
        /// </summary>
        All      = 0x03,
    }
}
