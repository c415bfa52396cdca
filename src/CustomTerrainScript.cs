/*
 * Pushes per-layer normal textures, tiling and specular values, the terrain's size and a rim color
 * and power into global shader properties, so any shader reading those names sees them. Start
 * reads the size from the attached Terrain's data and caches it. Update resends everything each
 * frame, so values changed at runtime take effect on the next frame, such as rimColor set by
 * SL_weatherMaster.
 */
using UnityEngine;
 
public class CustomTerrainScript : MonoBehaviour {
	
	public Texture2D Bump0;
	public Texture2D Bump1;
	public Texture2D Bump2;
	public Texture2D Bump3;
	
	public float Tile0;
	public float Tile1;
	public float Tile2;
	public float Tile3;
	
	public float Spec0;
	public float Spec1;
	public float Spec2;
	public float Spec3;
	
	public float terrainSizeX;
	public float terrainSizeZ;
	
	public Color rimColor;
	public float rimPower;
	
	void Start () {
		Terrain terrain = GetComponent<Terrain>();
		
		// A null texture field is skipped, which leaves whatever texture was already bound
		// globally under that name in place.
		if (Bump0) Shader.SetGlobalTexture ("_BumpMap0", Bump0);
		if (Bump1) Shader.SetGlobalTexture ("_BumpMap1", Bump1);
		if (Bump2) Shader.SetGlobalTexture ("_BumpMap2", Bump2);
		if (Bump3) Shader.SetGlobalTexture ("_BumpMap3", Bump3);
		
		Shader.SetGlobalFloat("_Spec0", Spec0);
		Shader.SetGlobalFloat("_Spec1", Spec1);
		Shader.SetGlobalFloat("_Spec2", Spec2);
		Shader.SetGlobalFloat("_Spec3", Spec3);
		
		Shader.SetGlobalFloat("_Tile0", Tile0);
		Shader.SetGlobalFloat("_Tile1", Tile1);
		Shader.SetGlobalFloat("_Tile2", Tile2);
		Shader.SetGlobalFloat("_Tile3", Tile3);
		
		// This needs a Terrain component on the same object. The size is read only here, and
		// Update resends the cached fields rather than rereading them.
		terrainSizeX = terrain.terrainData.size.x;
		terrainSizeZ = terrain.terrainData.size.z;
		
		Shader.SetGlobalFloat("_TerrainX", terrainSizeX);
		Shader.SetGlobalFloat("_TerrainZ", terrainSizeZ);
		
	}
	
	void Update () {
		if (Bump0) Shader.SetGlobalTexture ("_BumpMap0", Bump0);
		if (Bump1) Shader.SetGlobalTexture ("_BumpMap1", Bump1);
		if (Bump2) Shader.SetGlobalTexture ("_BumpMap2", Bump2);
		if (Bump3) Shader.SetGlobalTexture ("_BumpMap3", Bump3);
		
		Shader.SetGlobalFloat("_Spec0", Spec0);
		Shader.SetGlobalFloat("_Spec1", Spec1);
		Shader.SetGlobalFloat("_Spec2", Spec2);
		Shader.SetGlobalFloat("_Spec3", Spec3);
		
		Shader.SetGlobalFloat("_Tile0", Tile0);
		Shader.SetGlobalFloat("_Tile1", Tile1);
		Shader.SetGlobalFloat("_Tile2", Tile2);
		Shader.SetGlobalFloat("_Tile3", Tile3);
		
		Shader.SetGlobalFloat("_TerrainX", terrainSizeX);
		Shader.SetGlobalFloat("_TerrainZ", terrainSizeZ);
		
		// Rim values are sent only in Update, not in Start, so shaders first receive them on the
		// first frame.
		Shader.SetGlobalColor("_RimColor", rimColor);
		Shader.SetGlobalFloat("_RimPower", rimPower);
	}
	
}
