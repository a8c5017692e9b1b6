using UnityEngine;

namespace DigitalOpus.MB.Core
{
/// <summary>
/// Mesh baker renderer type
/// </summary>
public enum MB_RenderType{ meshRenderer, skinnedMeshRenderer }

public enum MB_OutputOptions{ bakeIntoPrefab, bakeMeshsInPlace, bakeTextureAtlasesOnly, bakeIntoSceneObject }
}
