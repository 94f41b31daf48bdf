/*
 * A scene-wide singleton that builds the background pieces in Init and advances the moving and
 * particle pieces every frame. Update expects Init to have run, because MovingObject and
 * RandomParticleObject create their lists and timers there. LayerScaleAndMove is called by
 * CameraMove each frame to apply parallax.
 */
using UnityEngine;
using System.Collections.Generic;

public class BackGroundManager : MonoBehaviour {

	public static BackGroundManager Instance;

	public Color backgroundColor;
	public List<TiledGroundObject> tiledGroundObjectList;
	public List<MovingObject> movingObjectList;
	public List<LayerScaleObject> layerScaleObjectList;
	public List<RandomParticleObject> randomParticleObjectList;
	public TiledGround tiledGround;

	private void Awake()
	{
		Instance = this;
	}

	private void OnDestroy()
	{
		Instance = null;
	}

	public void Init(bool flatGround = false)
	{
		Camera.main.backgroundColor = backgroundColor;
		for(int i=0;i<tiledGroundObjectList.Count;i++)
		{
			tiledGroundObjectList[i].Init();
		}
		for(int i=0;i<movingObjectList.Count;i++)
		{
			movingObjectList[i].Init();
		}
		for(int i=0;i<randomParticleObjectList.Count;i++)
		{
			randomParticleObjectList[i].Init();
		}
		if(tiledGround != null)
		{
			tiledGround.Init(flatGround);
		}
	}

	void Update () {
		for(int i=0;i<movingObjectList.Count;i++)
		{
			movingObjectList[i].Update();
		}
		for(int i=0;i<randomParticleObjectList.Count;i++)
		{
			randomParticleObjectList[i].Update();
		}
	}

	/// <summary>
	/// Scales and shifts each layer by its virtualDistance. For example, rate 0.5 and
	/// virtualDistance 0.4 give scale 1 + 0.4*0.5*1.3 = 1.26, and positionx 10 puts the layer at x
	/// = 10*0.4*100 = 400. A layer with virtualDistance 0 keeps scale 1 at x 0. The layer's z is
	/// always set to 0.
	/// </summary>
	public void LayerScaleAndMove(float rate, float positionx)
	{
		for(int i=0;i<layerScaleObjectList.Count;i++)
		{
			LayerScaleObject layer = layerScaleObjectList[i];
			layer.layerRoot.localScale = Vector3.one * (1f + layer.virtualDistance * rate * 1.3f);
			layer.layerRoot.localPosition = new Vector3(positionx * layer.virtualDistance * 100f, layer.layerRoot.localPosition.y, 0);
		}
	}
}
