/*
 * Carries the state of one mouse event to ViewMouseEvent subscribers as a plain mutable object:
 * button and modifier flags, screen position and movement, three start, current and delta vector
 * triples, event enums and a raw native pointer. ToString formats a subset of these fields for
 * logging.
 */
namespace CLUViz.Net
{
	using System;

	using Jalrono.Net;

	public class SMouseEventData
	{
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

		/// <summary>
		/// Each Vector3D group below is a start, current and delta triple. ToString shows only the
		/// local start and current values.
		/// </summary>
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
		/// Untyped native pointer. Any code that reads or writes it needs an unsafe context.
		/// </summary>
		public unsafe void* pNativeMouseEventData;

		/// <summary>
		/// Builds one string from a 60-slot array of which only the first 29 slots are filled;
		/// String.Concat treats the null slots as empty. The output has three lines, for example
		/// "Pickable: True, LeftButton: False, ..." followed by the enum values and then the local
		/// drag vectors. The scene names, screen positions and return type are left out.
		/// </summary>
		public override string ToString()
		{
			string str;
			object[] objArray = new object[60];
			object[] objArray1 = objArray;
			objArray1[0] = "Pickable: ";
			objArray1[1] = this.bIsScenePickable;
			objArray1[2] = ", ";
			objArray1[3] = "LeftButton: ";
			objArray1[4] = this.bIsLeftButtonDown;
			objArray1[5] = ", ";
			objArray1[6] = "RightButton: ";
			objArray1[7] = this.bIsRightButtonDown;
			objArray1[8] = ", ";
			objArray1[9] = "Ctrl: ";
			objArray1[10] = this.bIsCtrlDown;
			objArray1[11] = ", ";
			objArray1[12] = "Shift: ";
			objArray1[13] = this.bIsShiftDown;
			objArray1[14] = ", ";
			objArray1[15] = "Alt: ";
			objArray1[16] = this.bIsAltDown;
			objArray1[17] = "\n";
			objArray1[18] = "MouseEventType: ";
			objArray1[19] = this.eMouseEventType;
			objArray1[20] = ", ";
			objArray1[21] = "eMouseEventButton: ";
			objArray1[22] = this.eMouseEventButton;
			objArray1[23] = "\n";
			objArray1[24] = "Drag Start: ";
			objArray1[25] = this.vMouseDragLocalStart;
			objArray1[26] = ", ";
			objArray1[27] = "Drag Current: ";
			objArray1[28] = this.vMouseDragLocal;
			str = String.Concat(objArray1);
			return str;
		}

		public SMouseEventData()
		{
		}
	}
}
