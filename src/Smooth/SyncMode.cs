/*
 * Declares which axes are synchronized, from all three down to none.
 */
using UnityEngine;

namespace Smooth
{
	public enum SyncMode { XYZ, XY, XZ, YZ, X, Y, Z, NONE};
}
