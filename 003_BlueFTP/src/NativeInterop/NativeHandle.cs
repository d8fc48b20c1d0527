/*
 * Opaque native struct with no managed fields, whose static release routine passes the raw handle
 * pointer on to Module1.vk.
 */
#pragma warning disable 109



namespace NativeInterop
{
	[global::Microsoft.VisualC.MiscellaneousBits(64)]
	[global::Microsoft.VisualC.DebugInfoInPDB]
	[global::System.Runtime.CompilerServices.NativeCppClass]
	internal struct NativeHandle
	{
		[global::System.Runtime.CompilerServices.SpecialName]
		public unsafe static void ReleaseNative(NativeHandle* handle)
		{
			Module1.vk(handle);
		}
	}
}
