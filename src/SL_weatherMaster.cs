/*
 * Maps one weather value from 0 to 1 onto the scene: it crossfades rain and forest ambience,
 * scales grass waving, lightning range and multiplier, and sets rain and dust particle rates,
 * which drop to zero indoors. Start looks up the particle systems under PLAYER and sets sky tint,
 * terrain rim color and sun shaft intensity once. Update clamps weather and keeps those three in
 * step unless easy or hard difficulty froze the time of day. Hard also starts at weather 0.
 */
using UnityEngine;

public class SL_weatherMaster : MonoBehaviour {
	public static SL_weatherMaster instance;
	
	ParticleSystem rain;
	ParticleSystem dots;
	ParticleSystem fog;
	
	public AudioSource rainAmbient;
	public AudioSource forestAmbient;
	
	public float weather = 1;
	
	public Terrain _terrain;
	
	public lightning _lightning;
	
	public Material skyMaterial;
	public Color eveningSkyColor;
	public Color nightSkyColor;
	
	public SunShafts suns;
	bool sunsAvailable = true;
	
	public CustomTerrainScript CTS;
	
	public Color eveningTerrainColor;
	public Color nightTerrainColor;
	
	bool shouldChangeTime = true;
	
	void Start () {
		instance = this;
		GameObject player = GameObject.Find("PLAYER");
		
		rain = player.transform.Find("rain").GetComponent<ParticleSystem>();
		dots = player.transform.Find("dots").GetComponent<ParticleSystem>();
		fog = player.transform.Find("fog").GetComponent<ParticleSystem>();
		
		// GetInt returns 0 for a missing key, so shafts stay off unless SHAFTS was saved nonzero.
		// This only gates the Update path.
		if (PlayerPrefs.GetInt("SHAFTS") == 0) {
			sunsAvailable = false;
		}
		
		if (PlayerPrefs.GetString("DFCT") == "easy") {
			shouldChangeTime = false;
		}
		if (PlayerPrefs.GetString("DFCT") == "hard") {
			shouldChangeTime = false;
			weather = 0;
		}
		
		skyMaterial.SetColor("_Tint", Color.Lerp(nightSkyColor, eveningSkyColor, weather));
		// Lerping by 1 minus weather runs from the night color at 0 to the evening color at 1,
		// matching the sky tint. For example, weather 0.25 gives a color 75 percent of the way to
		// night.
		CTS.rimColor = Color.Lerp(eveningTerrainColor, nightTerrainColor, 1f - weather);
		suns.sunShaftIntensity = Mathf.Lerp(0.0f, 0.15f, weather);
		
		
	}
	
	void Update () {
		
		// Clamping here keeps every lerp and volume below within range, even when another script
		// sets weather outside 0 to 1.
		if (weather <= 0) {
			weather = 0;
		}
		
		if (weather >= 1) {
			weather = 1;
		}
		
		rainAmbient.volume = weather * 0.75f;
		forestAmbient.volume = (1f - weather) * 0.75f;
		
		_terrain.terrainData.wavingGrassAmount = weather * 0.45f;
		
		// For example, weather 0.36 gives rangeFreq 4 and weatherMultiplier 0.64.
		_lightning.rangeFreq = Mathf.RoundToInt(weather*10);
		_lightning.weatherMultiplier = 1 - weather;
		
		if (shouldChangeTime) {
			skyMaterial.SetColor("_Tint", Color.Lerp(nightSkyColor, eveningSkyColor, weather));
		}
		if (shouldChangeTime) {
			CTS.rimColor = Color.Lerp(eveningTerrainColor, nightTerrainColor, 1f - weather);
		}
		
		if (sunsAvailable && shouldChangeTime) {
			suns.sunShaftIntensity = Mathf.Lerp(0.0f, 0.15f, weather);
		}
		
		if (!SL_Player.instance.insideBuilding) {
			// At weather 1, rain emits 1000 particles per second and dots emit 2000.
			rain.emissionRate = 1000*weather;
			dots.emissionRate = 2000*weather;
		}else {
			rain.emissionRate = 0;
			dots.emissionRate = 0;
		}
		
	}

}
