/*
 * Callback contract that reports put and get transfer progress as current and expected lengths,
 * and reports aborts with a client flag and a native character-pointer description.
 */
using System.Runtime.InteropServices;

public interface IOBEXClientGC
{
	void onPutProgress(uint CurrentLength, uint ExpectedLength);

	unsafe void onPutAbort([MarshalAs(UnmanagedType.U1)] bool ClientAbort, char* Description);

	void onGetProgress(uint CurrentLength, uint ExpectedLength);

	unsafe void onGetAbort([MarshalAs(UnmanagedType.U1)] bool ClientAbort, char* Description);
}
