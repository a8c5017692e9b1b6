/*
 * Chooses which objects may be combined: prefabs only, scene objects only, or either.
 */
using UnityEngine;

public enum MB_ObjsToCombineTypes{ prefabOnly, sceneObjOnly, dontCare }
