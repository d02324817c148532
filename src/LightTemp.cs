/*
 * Drives short-lived pooled lights such as lamps, bullets, explosions and flashes. RealAwake
 * caches components once and hides the child light sprite's renderer; enabling and disabling the
 * object, or the Fake calls that mirror those hooks without changing activation, toggle that
 * renderer. SetupLight picks an animation and flags from lightType, resets the scale, then a frame
 * later assigns one of two materials shared by all instances. LightFade moves the light under the
 * controller's lights nest and fades the sprite's alpha before recycling it unless it is being
 * destroyed.
 */
using UnityEngine;
using System.Collections;
using Light2D;

public class LightTemp : MonoBehaviour
{
	public GameController gc;
	public Transform tr;
	public GameObject go;
	public Agent playerAgent;
	public Agent playerAgent2;
	public Agent playerAgent3;
	public Agent playerAgent4;
	
	public Light myLight;
	public Light mySpriteLight;
    public int lightRange;
	public LightSprite fancyLight;
	public GameObject fancyLightGo;
	public Renderer fancyLightRenderer;
    public bool wallsBlock;
    public string lightType;
    public Animator animator;
	/// <summary>
	/// Shared by every instance; created once in SetupMaterials, guarded by setMaterials.
	/// </summary>
	public static Material wallCollisionMaterial;
	public static Material noWallCollisionMaterial;

	public static bool setMaterials;

	public Sprite pointLight6;
	public Material light60Points;
	public Material light60PointsDupe;
	public bool fakeActive;
	public bool destroying;
	
	private bool awoken;

	void Awake()
	{
		if (!awoken)
		{
			RealAwake();
		}
	}
	
	/// <summary>
	/// Public and idempotent so callers can initialise before Unity calls Awake; the awoken flag
	/// makes repeat calls return at once.
	/// </summary>
	public void RealAwake()
	{
		if (awoken)
			return;
		
		awoken = true;
		gc = GameController.gameController;
		go = gameObject;
		tr = transform;
        playerAgent = gc.playerAgent;
		playerAgent2 = gc.playerAgent2;
		playerAgent3 = gc.playerAgent3;
		playerAgent4 = gc.playerAgent4;
		myLight = GetComponent<Light>();
		animator = GetComponent<Animator>();
		// If no child LightSprite exists, the thrown exception is swallowed and the sprite fields
		// stay null.
		try
		{
			fancyLight = tr.GetComponentInChildren<LightSprite>();
			fancyLightGo = fancyLight.gameObject;
			fancyLightRenderer = fancyLight.GetComponent<Renderer>();
			fancyLightRenderer.enabled = false;
		}
		catch
		{

		}
		if (animator != null)
		{
			animator.enabled = false;
		}
	}

	/// <summary>
	/// While loading, activates the object for one frame so Unity runs its activation hooks, then
	/// deactivates it; doTempAwake makes OnEnable skip its work meanwhile.
	/// </summary>
	public void TempAwake()
	{
		if (!gc.loadComplete)
		{
			doTempAwake = true;
			go.SetActive(true);
			StartCoroutine(TempAwake2());
		}
	}

	private bool doTempAwake;

	IEnumerator TempAwake2()
	{
		yield return null;
		go.SetActive(false);
		doTempAwake = false;
	}

	/// <summary>
	/// Each real enable clears destroying and shows the sprite renderer.
	/// </summary>
	void OnEnable()
	{
		if (doTempAwake)
			return;

		destroying = false;
		fancyLightRenderer.enabled = true;
	}

	void OnDisable()
	{
		fancyLightRenderer.enabled = false;
	}

	/// <summary>
	/// Mimics activation by calling the enable hook directly, leaving the GameObject's active state
	/// unchanged.
	/// </summary>
	public void FakeSetActive()
	{
		fakeActive = true;
	    OnEnable();
	}

	/// <summary>
	/// destroying is set before the disable hook so a pending fade or RecycleMe will not return
	/// this object to the pool.
	/// </summary>
	public void FakeSetInactive()
	{
		fakeActive = false;
		destroying = true;
		animator.enabled = false;
	    OnDisable();
	}
	
	/// <summary>
	/// Returns the object to the pool via Recycle unless it is marked destroying; any exception is
	/// swallowed.
	/// </summary>
	public void RecycleMe()
	{
		try 
		{
			if (!destroying) 
			{
				gameObject.Recycle();
			}
		} 
		catch 
		{
			
		}
	}
	
	/// <summary>
	/// Clears the sprite's update flags so a reused object keeps no state from its last use, then
	/// applies per-type behaviour.
	/// </summary>
	public void SetupLight()
	{         
        wallsBlock = false;
		bool hasFancy = false;
        if (animator != null)
        {
            animator.enabled = true;
        }
		if (fancyLight != null)
        {
			hasFancy = true;
			fancyLight.transform.localPosition = Vector3.zero;
			fancyLight.mustForceUpdate = false;
			fancyLight.animatedLight = false;
			fancyLight.animatedSimple = false;
			fancyLight.alphaChanged = false;
			fancyLight.rogueLight = false;
			fancyLight.bulletChanges = false;
		}
        // Only Lamp, Explosion, PowerSap and GunFlash turn on wall blocking, and only when a
        // sprite exists; Item and unknown types play no animation.
        switch (lightType)
        {
			case "Item":
            break;
	        case "Lamp":
				if (hasFancy)
				{
					wallsBlock = true;
				}
				animator.Play("Lamp");
				break;
			case "BulletNormal":
				animator.Play("Bullet");
				break;
			case "BulletShotgun":
				animator.Play("ShotgunBullet");
				break;
			case "BulletRocket":
				animator.Play("Bullet");
				break;
			case "BulletFire":
				animator.Play("FlamethrowerLight");
				break;
			case "BulletGhostBlaster":
				animator.Play("GhostBlasterLight");
				if (hasFancy)
				{
					fancyLight.animatedLight = true;
				}
				break;
			case "Explosion":
				if (hasFancy)
				{
					wallsBlock = true;
					fancyLight.animatedLight = true;
				}
				animator.Play("Explosion");
				break;
			case "PowerSap":
				myLight.intensity = 2.0f;
				// PowerSap also copies intensity 2 to the Light on the first child, which must
				// exist.
				tr.GetChild(0).GetComponent<Light>().intensity = myLight.intensity;
				if (hasFancy)
				{
					wallsBlock = true;
					fancyLight.animatedLight = true;
				}
				animator.Play("PowerSap");
				break;
			case "GunFlash":
				if (hasFancy)
				{
					wallsBlock = true;
					fancyLight.animatedLight = true;
				}
				animator.Play("GunFlash");
				break;
			case "Fire":
				animator.Play("FireStart");
				if (hasFancy)
				{
					fancyLight.animatedLight = true;
				}
				break;
			case "BulletTranquilizer":
				animator.Play("ShotgunBullet");
				if (hasFancy)
				{
					fancyLight.animatedLight = true;
				}
				break;
			case "BulletDart":
				animator.Play("ShotgunBullet");
				if (hasFancy)
				{
					fancyLight.animatedLight = true;
				}
				break;
			case "BulletShrink":
				animator.Play("Bullet");
				if (hasFancy)
				{
					fancyLight.animatedLight = true;
				}
				break;
			case "BulletFreezeRay":
				animator.Play("Bullet");
				if (hasFancy)
				{
					fancyLight.animatedLight = true;
				}
				break;
			case "BulletLaser":
				animator.Play("Bullet");
				if (hasFancy)
				{
					fancyLight.animatedLight = true;
				}
				break;
			case "BulletTaser":
				animator.Play("ShotgunBullet");
				if (hasFancy)
				{
					fancyLight.animatedLight = true;
				}
				break;
		    case "BulletWaterPistol":
			    animator.Play("ShotgunBullet");
			    if (hasFancy)
			    {
				    fancyLight.animatedLight = true;
			    }
			    break;
		}
        tr.localScale = Vector3.one;
		if (hasFancy)
		{
			StartCoroutine(LateLight());
		}
		// Only lights with a sprite and no wall blocking get the obstacle-free material; all
		// others take the wall-collision path.
		if (!wallsBlock && hasFancy)
		{
			StartCoroutine(SetNoWallCollisions());
		}
		else
		{
			StartCoroutine(SetWallCollisions());
		}
	}

	public void StartFireAnim()
	{
		animator.Play("Fire");
	}

	/// <summary>
	/// Holds the duplicate material until loading finishes and the frame ends, then swaps to the
	/// normal material and, one frame later, toggles the sprite's object off and on.
	/// </summary>
	IEnumerator LateLight()
	{
		fancyLight.mustForceUpdate = true;
		fancyLight.Material = light60PointsDupe;
		while (!gc.loadComplete)
		{
			yield return null;
		}
		yield return new WaitForEndOfFrame();
		fancyLight.Material = light60Points;
		fancyLight.mustForceUpdate = true;
		yield return null;
		fancyLightGo.SetActive(false);
		fancyLightGo.SetActive(true);
	}

	public void LightFade()
	{
		// Reparenting means the light no longer follows, or is destroyed with, its former parent
		// while it fades.
		tr.SetParent(gc.lightsNest.transform);
		animator.enabled = false;
		if (go.activeSelf)
		{
			StartCoroutine(LightFade2());
		}
		else
		{
			if (!destroying)
			{
				RecycleMe();
			}
		}
	}

	IEnumerator LightFade2()
	{
        // Alpha drops by 0.05 per physics step, so a fully opaque light takes 20 steps and may end
        // slightly below zero.
        while (fancyLight.Color.a > 0)
        {
	        yield return new WaitForFixedUpdate();
			fancyLight.Color = new Color(fancyLight.Color.r, fancyLight.Color.g, fancyLight.Color.b, fancyLight.Color.a - .05f);
        }

		if (!destroying)
		{
			RecycleMe();
		}
	}
	
	public IEnumerator SetNoWallCollisions()
	{
		// Waits one frame before assigning the shared material.
		yield return null;

		SetupMaterials();
		fancyLightRenderer.sharedMaterial = noWallCollisionMaterial;
	}
	
	public IEnumerator SetWallCollisions()
	{
		yield return null;

		SetupMaterials();
		fancyLightRenderer.sharedMaterial = wallCollisionMaterial;
	}

	/// <summary>
	/// The first caller's sprite material, an instance returned by Renderer.material, gets obstacle
	/// multiplier 500; a clone set to 0 becomes the no-wall version, and later calls reuse both.
	/// </summary>
	public void SetupMaterials()
	{
		if (!setMaterials)
		{
			wallCollisionMaterial = fancyLight.GetComponent<Renderer>().material;
			wallCollisionMaterial.SetFloat("_ObstacleMul", 500);

			noWallCollisionMaterial = Instantiate(wallCollisionMaterial);
			noWallCollisionMaterial.SetFloat("_ObstacleMul", 0);
			setMaterials = true;
		}
	}
}
