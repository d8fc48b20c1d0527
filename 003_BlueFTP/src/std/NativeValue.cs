/*
 * Opaque native value type that exposes a static copy routine taking target and source as raw
 * pointers, so callers need an unsafe context.
 */
#pragma warning disable 109



namespace std
{
	[global::Microsoft.VisualC.MiscellaneousBits(64)]
	[global::Microsoft.VisualC.DebugInfoInPDB]
	[global::System.Runtime.CompilerServices.NativeCppClass]
	internal struct NativeValue
	{
		[global::System.Runtime.CompilerServices.SpecialName]
		public unsafe static void CopyFrom(NativeValue* target, NativeValue* source)
		{
		}
	}
}
