/*
 * Applies a render quality level to every Terrain and to the main camera. Start maps
 * Config.Quality values -1, 0 and 1 to SetQuality levels 0, 0.5 and 1. SetQuality blends terrain
 * distances between the low and high bounds stored in Awake, sets the camera far clip, rendering
 * path, fog and anisotropic filtering, and publishes ObjectDistance through Config. Update also
 * drives the Config.refreshObjectQuality flag on a timer.
 */
using UnityEngine;

public class ManageQuality : MonoBehaviour {
	
	Vector3 PixelError_C;
	Vector2 BaseMapDistance_C;
	Vector2 TreeDistance_C;
	Vector2 TreeBillboard_C;
	Vector2 TreeFadeBillboard_C;
	Vector3 ObjectDistance_C;
	Vector3 CameraDistance_C;
	Vector3 GrassDistance_C;
	
	Terrain[] allTerrain;
	
	Camera mainCamera;
	
	float refreshObjectQualityTime = 0f;
	float refreshObjectQualityPeriod = 1f;
	
	float PixelError;
	float BaseMapDistance;
	float TreeDistance;
	float TreeBillboard;
	float TreeFadeBillboard;
	float CameraDistance;
	float ObjectDistance;
	float GrassDistance;
	bool Fog = false;
	bool Anisotropic = false;
	
	public float InitQuality = 1f;
	
	void Awake(){
		
		// Starting the timer at the full period makes the first Update raise the refresh flag at
		// once.
		refreshObjectQualityTime = refreshObjectQualityPeriod;
		allTerrain = FindObjectsOfType<Terrain>();
		mainCamera = Camera.main;
		
		PixelError_C = new Vector3(100f,20f, 10f);
		BaseMapDistance_C = new Vector2(200f, 300f);
		TreeDistance_C = new Vector2(500f, 2000f);
		TreeBillboard_C = new Vector2(20f, 40f);
		TreeFadeBillboard_C = new Vector2(10f, 20f);
		GrassDistance_C = new Vector3(0f, 0f, 150f);
		ObjectDistance_C = new Vector3(300f, 500f, 600f);
		CameraDistance_C = new Vector3(1500f, 2500f, 3000f);
		Anisotropic = false;
	}
	
	void Start(){
		// Any other value of Config.Quality calls no SetQuality, leaving the terrain and camera at
		// their scene settings.
		if(Config.Quality == -1){
			SetQuality(0f);
		}
		if(Config.Quality == 0){
			SetQuality(0.5f);
		}
		if(Config.Quality == 1){
			SetQuality(1f);
		}
	}
	
	void Update(){
		refreshObjectQualityTime += Time.deltaTime;
		// This forces a refresh pulse every refreshObjectQualityPeriod seconds, plus one frame after
		// any external request.
		if(refreshObjectQualityTime > refreshObjectQualityPeriod)
		{
			Config.refreshObjectQuality = true;
			refreshObjectQualityTime = 0f;
		}
		else if(Config.refreshObjectQuality)
		{
			Config.refreshObjectQuality = false;
		}
	}
	
	public void SetQuality(float i){
		if(Config.DEBUG)
			Debug.Log("QUALITY : " + i);
		PixelError = Utils.QualityToV3(PixelError_C );
		// For example, at level 0.5 the base map distance is 250, tree distance 1250, billboard
		// distance 30 and cross-fade length 15.
		BaseMapDistance = Mathf.Lerp(BaseMapDistance_C.x , BaseMapDistance_C.y , i);
		TreeDistance = Mathf.Lerp(TreeDistance_C.x , TreeDistance_C.y , i);
		TreeBillboard = Mathf.Lerp(TreeBillboard_C.x , TreeBillboard_C.y , i);
		TreeFadeBillboard = Mathf.Lerp(TreeFadeBillboard_C.x , TreeFadeBillboard_C.y , i);
		GrassDistance = Utils.QualityToV3(GrassDistance_C );
		
		CameraDistance = Utils.QualityToV3(CameraDistance_C);
		ObjectDistance = Utils.QualityToV3(ObjectDistance_C);
		
		Fog = false;
		Anisotropic = true;
		
		// Anisotropic filtering stays on for levels of 0.5 and above; only level 0, reached from
		// Config.Quality -1, turns it off.
		if(i<0.5f)
		{
			Fog = false;
			Anisotropic = false;
		}
		
		foreach(Terrain tmpTer in allTerrain){
			tmpTer.heightmapPixelError  = PixelError;
			tmpTer.basemapDistance  = BaseMapDistance ;
			tmpTer.treeDistance  = TreeDistance ;
			tmpTer.treeBillboardDistance  = TreeBillboard ;
			tmpTer.treeCrossFadeLength  = TreeFadeBillboard ;
			// Detail objects are drawn only when the grass distance is positive; otherwise the
			// density is zeroed as well as the distance being set.
			if(GrassDistance>0)tmpTer.detailObjectDensity = 1;else tmpTer.detailObjectDensity = 0;
			tmpTer.detailObjectDistance = GrassDistance;
		}
		//ObjectDistance Optimisation
		Config.ObjectDistance = ObjectDistance;
		
		//CameraDistance Optimisation
		mainCamera.farClipPlane  = CameraDistance;
		
		//RenderPath Optimisation
		if(i==0)
		{
			// Only an exact level of 0 switches to VertexLit, while levels 0.5 and 1 use Forward.
			mainCamera.renderingPath = RenderingPath.VertexLit;
		}
		else
		{
			mainCamera.renderingPath = RenderingPath.Forward;
		}
		
		//Fog Optimisation
		RenderSettings.fog = Fog;
		
		//Anisotropic
		if(Anisotropic)
		{
			QualitySettings.anisotropicFiltering = AnisotropicFiltering.Enable;
		}else{
			QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
		}
		
	}
}
