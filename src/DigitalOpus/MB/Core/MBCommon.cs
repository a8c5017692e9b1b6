/*
 * Declares a progress callback that takes a message and a float, plus bake output destinations.
 */
using DigitalOpus.MB.Core;

public delegate void ProgressUpdateDelegate(string msg, float progress);

namespace DigitalOpus.MB.Core
{
	public enum MB2_OutputOptions {bakeIntoSceneObject,bakeMeshAssetsInPlace,bakeIntoPrefab}
}
