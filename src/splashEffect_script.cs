/*
 * Plays a pooled splash sprite. ini picks the frame by enum name and starts a scale-then-fade
 * sequence that ends by handing the object back to splashEffectPool.
 */
using UnityEngine;
using System.Collections;

public class splashEffect_script : MonoBehaviour {
	
	[SerializeField] private tk2dSprite spr;
	
	public enum TYPE {criticalHit} ;
	
	public void ini(TYPE type) {
		transform.position = new Vector3(transform.position.x, transform.position.y, -9.5f);
		spr.spriteId = spr.GetSpriteIdByName(type.ToString());
		// Full opacity is restored here because the sequence ends at alpha 0.
		spr.color = new Color(1f, 1f, 1f, 1f);
		StartCoroutine(coHandle());
	}
	
	private IEnumerator coHandle() {
		StartCoroutine(tween.use.ScaleSprite(spr, 0f, 1.3f, 0.2f, tween.OBJSTATE.None));
		// The waits match the tween lengths, so the whole effect lasts about 0.8 s.
		yield return new WaitForSeconds(0.2f);
		StartCoroutine(tween.use.ScaleSprite(spr, 1f, 0.1f, tween.OBJSTATE.None));
		yield return new WaitForSeconds(0.4f);
		StartCoroutine(tween.use.alpha(spr, 0f, 0.2f));
		yield return new WaitForSeconds(0.2f);
		dungeonManager.use.splashEffectPool.Destroy(gameObject);
		yield return 0;
	}
}
