/*
 * Choices for handling current lightmapping and the second UV channel of baked meshes.
 */
using UnityEngine;

namespace DigitalOpus.MB.Core
{
/// <summary>
/// Lightmap options.
/// </summary>
public enum MB2_LightmapOptions {
		preserve_current_lightmapping, 
		ignore_UV2,
		copy_UV2_unchanged,
		generate_new_UV2_layout
}
}
