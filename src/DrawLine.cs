/*
 * Draws straight line segments by instantiating a prefab with a LineRenderer under a parent
 * transform. Each segment takes its endpoints and color from its DrawLineVO and the shared sorting
 * layer, order, material and width from this component's fields. Clean removes every line by
 * destroying all children of that parent.
 */
using UnityEngine;

public class DrawLine : MonoBehaviour {

	public GameObject lineInstance;
	public Transform parent;
	public Material material;
	public int sortOrder;
	public float thick=0.1f;
	public string sortLayerName="NearLayer";
	// Use this for initialization
	void Start () {
	
	}

	public void DrawByPoints(DrawLineVO[] points){
		for(int i=0,length=points.Length;i<length;i++){
			DrawLineVO vo=points[i];
			DrawLineBy(vo);
		}
	}

	public void DrawLineBy(DrawLineVO vo){
		GameObject go=EgoTool.Instance(lineInstance,parent);
		LineRenderer line=go.GetComponent<LineRenderer>();
		// If the prefab has no LineRenderer, the copy is still created under the parent but left
		// unconfigured.
		if(line!=null){
			line.sortingLayerName=sortLayerName;
			line.sortingOrder=sortOrder;
			if(material!=null){
				line.material=material;
			}
			line.SetWidth(thick,thick);
			line.SetColors(vo.color,vo.color);
			line.SetPosition(0,vo.from);
			line.SetPosition(1,vo.to);
		}
	}

	public void Clean(){
		EgoTool.CleanChildren(parent);
	}
}
