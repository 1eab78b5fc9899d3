/*
 * Carries one mouse event's state from the native view to managed handlers as public fields: pick
 * results, button and modifier flags, and screen positions with deltas. It also holds three drag
 * vector sets, each with start, current and delta values. ToString turns these into a readable
 * summary.
 */
#region Using Directives


using Jalrono.Net;
#endregion

namespace CLUViz.Net
{
public class SMouseEventData
{
	#region Public Data Members

	public bool bIsScenePickable;
	public string sSceneNameList;
	public uint uScenePartId;
	public bool bIsLeftButtonDown;
	public bool bIsRightButtonDown;
	public bool bIsCtrlDown;
	public bool bIsShiftDown;
	public bool bIsAltDown;
	public int iScreenPosX;
	public int iScreenPosY;
	public int iScreenPosDeltaX;
	public int iScreenPosDeltaY;
	public Vector3D vMouseDragStart;
	public Vector3D vMouseDrag;
	public Vector3D vMouseDragDelta;
	public Vector3D vDragDataStart;
	public Vector3D vDragData;
	public Vector3D vDragDataDelta;
	public Vector3D vMouseDragLocalStart;
	public Vector3D vMouseDragLocal;
	public Vector3D vMouseDragLocalDelta;
	public EMouseEventType eMouseEventType;
	public EMouseEventButton eMouseEventButton;
	public EMouseEventReturnType eMouseEventReturnType;
	public string sExecScriptToolName;
	/// <summary>
	/// An untyped native pointer, so reading or setting it needs unsafe code.
	/// </summary>
	public unsafe void* pNativeMouseEventData;
		
	#endregion

        /// <summary>
        /// Prints only part of the data: the flags on line one, then event type and button on lines
        /// two and three. The last line holds the local drag start, current drag and scene list;
        /// part id, screen positions and deltas are left out.
        /// </summary>
        public override string ToString()
        {
            return
                "Pickable: " + bIsScenePickable + ", " + 
                "LeftButton: " + bIsLeftButtonDown + ", " +
                "RightButton: " + bIsRightButtonDown + ", " +
                "Ctrl: " + bIsCtrlDown + ", " +
                "Shift: " + bIsShiftDown + ", " +
                "Alt: " + bIsAltDown + "\n" +
                "MouseEventType: " + (EMouseEventType)eMouseEventType + "\n" +
                "eMouseEventButton: " + (EMouseEventButton)eMouseEventButton + "\n" +                
                "Drag Start: " + vMouseDragLocalStart + ", " +
                "Drag Current: " + vMouseDragLocal + ", " +
                "Scenes: " + sSceneNameList;
        }
}
}
