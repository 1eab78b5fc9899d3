// Stand-in for the native CLUViz engine statics (019 Statics) and the raw block helpers (019 NativeModule); all go to CluVizEngine.
public static unsafe partial class NativeModule
{
	internal static void CopyRawBlock(Native.RawBlock* pTarget, Native.RawBlock* pSource) { *pTarget = *pSource; }

	internal static void DestroyRawBlock(Native.RawBlock* pBlock) { *pBlock = default(Native.RawBlock); }
}

public static partial class Statics
{
	public static void Start(string sEnvPath) { CluVizEngine.sm_bRunning = true; }

	public static bool IsEngineRunning() { return CluVizEngine.sm_bRunning; }

	public static void End() { CluVizEngine.sm_bRunning = false; }

	public static void DestroyAllViews() { CluVizEngine.DestroyAll(); }

	public static void DestroyView(int iHandle) { CluVizEngine.Destroy(iHandle); }

	public static bool IsValid(int iHandle) { return CluVizEngine.IsValid(iHandle); }
}
