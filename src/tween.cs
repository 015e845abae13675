using UnityEngine;
using System.Collections;

/// <summary>
/// Coroutines that move a transform or change a sprite over time, ending on the target.
/// </summary>
public class tween : MonoBehaviour {
	
	public static tween use;
	
	public enum SIDE {VERT} ;
	/// <summary>
	/// What becomes of the object when the tween ends; None leaves it as it is.
	/// </summary>
	public enum OBJSTATE {None} ;
	
	void Awake() {
		use = this;
	}
	
	public IEnumerator Slide(Transform obj, float from, float to, float time, SIDE side) {
		return run(from, to, time, y => obj.position = new Vector3(obj.position.x, y, obj.position.z));
	}
	
	public IEnumerator ScaleSprite(tk2dSprite spr, float from, float to, float time, OBJSTATE state) {
		return run(from, to, time, s => spr.scale = new Vector3(s, s, s));
	}
	
	public IEnumerator ScaleSprite(tk2dSprite spr, float to, float time, OBJSTATE state) {
		return ScaleSprite(spr, spr.scale.x, to, time, state);
	}
	
	public IEnumerator alpha(tk2dSprite spr, float to, float time) {
		return run(spr.color.a, to, time, a => spr.color = new Color(spr.color.r, spr.color.g, spr.color.b, a));
	}
	
	/// <summary>
	/// Each frame counts its time before it sets, so the target is reached within the given time.
	/// </summary>
	private IEnumerator run(float from, float to, float time, System.Action<float> set) {
		for(float t = Time.deltaTime; t < time; t += Time.deltaTime) {
			set(from + (to - from) * t / time);
			yield return 0;
		}
		set(to);
	}
}
