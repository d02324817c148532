/*
 * Declares the state and scene references SpawnerMain works from. These are links to the game
 * controller and resources, flags read while pools are built and objects placed, parent transforms
 * for spawned objects, prefabs for each kind of spawned thing, and a palette of light colours.
 * They are public serialized fields, so values saved in a scene or prefab override the
 * initializers written here.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class SpawnerMain : MonoBehaviour
{
	/// <summary>
	/// Declared without a value, so it stays null until something assigns it.
	/// </summary>
	public GameController gc;

	public GameResources gr;

	// Set while CreatePoolsInitial is filling the pools.
	public bool creatingPools;

	// The next spawned object goes on the Floors sorting layer (reset after use).
	public bool sortingLayerNameFloors;

	// Oil fires whose pathfinding penalty is applied together, and whether that is under way.
	public List<Fire> oilFiresPathApply = new List<Fire>();

	public bool changingOilFirePathing;

	/// <summary>
	/// Starts empty rather than null, so code can Add to it without a check. As a public serialized
	/// list, it may also have entries saved into it by a scene.
	/// </summary>
	public List<GameObject> pathingHelpers = new List<GameObject>();

	// Parents of spawned things (scene references).
	public Transform explosionTransform;

	/// <summary>
	/// Objects parented under one of these transforms move, deactivate and are destroyed along with
	/// it.
	/// </summary>
	public Transform gasTransform;

	public Transform itemTransform;

	public Transform bombsFallingTransform;

	public Transform lightTransform;

	public Transform particleEffectTransform;

	public Transform UIAnimTransform;

	// Prefabs (inspector references).
	public GameObject agentPrefab;

	/// <summary>
	/// A GameObject prefab field holds the whole object. Instantiate on it returns a new
	/// GameObject, and the caller must fetch any components itself.
	/// </summary>
	public GameObject objectAgentPrefab;

	public GameObject agentPlayerPrefab;

	public GameObject agentHealthBarPrefab;

	public GameObject operatingBarPrefab;

	public GameObject playerIndicatorPrefab;

	public GameObject holePrefab;

	public GameObject ownerPropertyColliderPrefab;

	public GameObject conveyorBeltImagePrefab;

	public GameObject conveyorBeltPrefab;

	public GameObject waterPrefab;

	public GameObject lightRealPrefab;

	public GameObject lightReal2Prefab;

	public GameObject pathingHelperTilePrefab;

	public GameObject floorDecalPrefab;

	public GameObject wreckage2Prefab;

	public GameObject dizzyStarsPrefab;

	public GameObject dizzyBStarsPrefab;

	public GameObject statusEffectDisplayPiecePrefab;

	/// <summary>
	/// Prefabs typed as a component, such as Explosion here, make Instantiate return the cloned
	/// component directly, with no GetComponent call needed.
	/// </summary>
	public Explosion explosionPrefab;

	public Fire firePrefab;

	public Gas gasPrefab;

	public Item itemPrefab;

	public Item factoryObjectPrefab;

	public Item wreckagePrefab;

	public Danger dangerPrefab;

	public Danger dangerCircleColliderPrefab;

	public Danger dangerBoxColliderPrefab;

	public Noise noisePrefab;

	public SoundHelper soundHelperPrefab;

	public LightTemp lightTempPrefab;

	public LightTemp lightTemp2Prefab;

	/// <summary>
	/// StatusText and TalkText are typed prefabs as well, so their clones come back as those
	/// components.
	/// </summary>
	public StatusText statusTextPrefab;

	public TalkText talkTextPrefab;

	// The label over an object a quest marks (Quests.CreateQuestMarker).
	public QuestMarkerText questMarkerTextPrefab;

	public ObjectInfo objectInfoPrefab;

	public StateIndicator stateIndicatorPrefab;

	public UIAnim uiAnimPrefab;

	public BombFalling bombFallingPrefab;

	// Bullets: one prefab per kind, with _S, _M and _B variants for shrunk, mech and giant shooters.
	public Bullet bulletFireExtinguisherPrefab;

	public Bullet bulletFireExtinguisherPrefab_B;

	public Bullet bulletFireExtinguisherPrefab_M;

	public Bullet bulletFireExtinguisherPrefab_S;

	public Bullet bulletFirePrefab;

	public Bullet bulletFirePrefab_B;

	public Bullet bulletFirePrefab_M;

	public Bullet bulletFirePrefab_S;

	public Bullet bulletFreezeRayPrefab;

	public Bullet bulletFreezeRayPrefab_B;

	public Bullet bulletFreezeRayPrefab_M;

	public Bullet bulletFreezeRayPrefab_S;

	/// <summary>
	/// Ghost blaster is the only kind here with a single prefab and no _S, _M or _B variants.
	/// </summary>
	public Bullet bulletGhostBlasterPrefab;

	public Bullet bulletLaserPrefab;

	public Bullet bulletLaserPrefab_B;

	public Bullet bulletLaserPrefab_M;

	public Bullet bulletLaserPrefab_S;

	public Bullet bulletLeafBlowerPrefab;

	public Bullet bulletLeafBlowerPrefab_B;

	public Bullet bulletLeafBlowerPrefab_M;

	public Bullet bulletLeafBlowerPrefab_S;

	public Bullet bulletMindControlPrefab;

	public Bullet bulletMindControlPrefab_B;

	public Bullet bulletMindControlPrefab_M;

	public Bullet bulletMindControlPrefab_S;

	public Bullet bulletNormalPrefab;

	public Bullet bulletNormalPrefab_B;

	public Bullet bulletNormalPrefab_M;

	public Bullet bulletNormalPrefab_S;

	/// <summary>
	/// bulletPrefab has no kind in its name but follows the same four-field pattern.
	/// </summary>
	public Bullet bulletPrefab;

	public Bullet bulletPrefab_B;

	public Bullet bulletPrefab_M;

	public Bullet bulletPrefab_S;

	public Bullet bulletResearchGunPrefab;

	public Bullet bulletResearchGunPrefab_B;

	public Bullet bulletResearchGunPrefab_M;

	public Bullet bulletResearchGunPrefab_S;

	public Bullet bulletRevolverPrefab;

	public Bullet bulletRevolverPrefab_B;

	public Bullet bulletRevolverPrefab_M;

	public Bullet bulletRevolverPrefab_S;

	public Bullet bulletRocketPrefab;

	public Bullet bulletRocketPrefab_B;

	public Bullet bulletRocketPrefab_M;

	public Bullet bulletRocketPrefab_S;

	public Bullet bulletShotgunPrefab;

	public Bullet bulletShotgunPrefab_B;

	public Bullet bulletShotgunPrefab_M;

	public Bullet bulletShotgunPrefab_S;

	public Bullet bulletShrinkPrefab;

	public Bullet bulletShrinkPrefab_B;

	public Bullet bulletShrinkPrefab_M;

	public Bullet bulletShrinkPrefab_S;

	public Bullet bulletTaserPrefab;

	public Bullet bulletTaserPrefab_B;

	public Bullet bulletTaserPrefab_M;

	public Bullet bulletTaserPrefab_S;

	public Bullet bulletTranquilizerPrefab;

	public Bullet bulletTranquilizerPrefab_B;

	public Bullet bulletTranquilizerPrefab_M;

	public Bullet bulletTranquilizerPrefab_S;

	public Bullet bulletWater2Prefab;

	public Bullet bulletWater2Prefab_B;

	public Bullet bulletWater2Prefab_M;

	public Bullet bulletWater2Prefab_S;

	public Bullet bulletWaterPistolPrefab;

	public Bullet bulletWaterPistolPrefab_B;

	public Bullet bulletWaterPistolPrefab_M;

	public Bullet bulletWaterPistolPrefab_S;

	public Bullet bulletWaterPrefab;

	public Bullet bulletWaterPrefab_B;

	public Bullet bulletWaterPrefab_M;

	public Bullet bulletWaterPrefab_S;

	public Bullet bulletZombieSpitPrefab;

	public Bullet bulletZombieSpitPrefab_B;

	public Bullet bulletZombieSpitPrefab_M;

	public Bullet bulletZombieSpitPrefab_S;

	// Particle effects.
	public GameObject particleAirParticlesPrefab;

	/// <summary>
	/// Particle prefabs are held as plain GameObjects, so nothing here checks that each one
	/// actually has a particle system.
	/// </summary>
	public GameObject particleBloodExplosionGhostPrefab;

	public GameObject particleBloodExplosionPrefab;

	public GameObject particleBloodHitLargePrefab;

	public GameObject particleBloodHitMedPrefab;

	public GameObject particleBloodHitPrefab;

	public GameObject particleBloodHitYellowLargePrefab;

	public GameObject particleBloodHitYellowMedPrefab;

	public GameObject particleBloodHitYellowPrefab;

	public GameObject particleBloodTrailPrefab;

	public GameObject particleBulletHitFreezeRayPrefab;

	public GameObject particleBulletHitLaserPrefab;

	public GameObject particleBulletHitMindControlPrefab;

	public GameObject particleBulletHitPrefab;

	public GameObject particleBulletHitShrinkRayPrefab;

	public GameObject particleBulletHitTaserPrefab;

	public GameObject particleBulletHitTranquilizerPrefab;

	public GameObject particleBulletHitZombieSpitPrefab;

	public GameObject particleBulletTrailClearPrefab;

	public GameObject particleBulletTrailFreezeRayPrefab;

	public GameObject particleBulletTrailGhostBlasterPrefab;

	public GameObject particleBulletTrailLaserPrefab;

	public GameObject particleBulletTrailMindControlPrefab;

	public GameObject particleBulletTrailPrefab;

	public GameObject particleBulletTrailShrinkRayPrefab;

	public GameObject particleBulletTrailTaserPrefab;

	public GameObject particleBulletTrailTranquilizerPrefab;

	public GameObject particleBulletTrailZombieSpitPrefab;

	public GameObject particleElectrocutionPrefab;

	public GameObject particleExplosionBigPrefab;

	public GameObject particleExplosionDizzyPrefab;

	public GameObject particleExplosionEMPPrefab;

	public GameObject particleExplosionHugePrefab;

	public GameObject particleExplosionMindControlPrefab;

	public GameObject particleExplosionPowerSapPrefab;

	public GameObject particleExplosionPrefab;

	public GameObject particleExplosionRidiculousPrefab;

	public GameObject particleExplosionStompPrefab;

	public GameObject particleExplosionWarpPrefab;

	public GameObject particleFireBarrelPrefab;

	public GameObject particleFireExtinguisherPrefab;

	public GameObject particleFirePrefab;

	public GameObject particleFlamethrowerPrefab;

	public GameObject particleGasPrefab;

	public GameObject particleHack2Prefab;

	public GameObject particleHackPrefab;

	public GameObject particleLeafBlowerPrefab;

	public GameObject particleMeleeTrailPrefab;

	public GameObject particleMusicNotesPrefab;

	public GameObject particleObjectDestroyedPrefab;

	public GameObject particleObjectDestroyedSmokePrefab;

	public GameObject particleOozeExplosionPrefab;

	public GameObject particleResearchGunPrefab;

	/// <summary>
	/// Six beam prefabs: the unnumbered one, then 2 through 6.
	/// </summary>
	public GameObject particleSecurityCamBeam2Prefab;

	public GameObject particleSecurityCamBeam3Prefab;

	public GameObject particleSecurityCamBeam4Prefab;

	public GameObject particleSecurityCamBeam5Prefab;

	public GameObject particleSecurityCamBeam6Prefab;

	public GameObject particleSecurityCamBeamPrefab;

	public GameObject particleSlimeExplosionPrefab;

	public GameObject particleSmokePrefab;

	public GameObject particleSmokePuffsPrefab;

	public GameObject particleSpawnPrefab;

	public GameObject particleWallDestroyedPrefab;

	public GameObject particleWaterExplosionPrefab;

	public GameObject particleWaterSprayPrefab;

	// Light colours by place.
	public Color32 defaultColor = new Color32(255, 255, 255, 255);

	/// <summary>
	/// Color32 channels are bytes from 0 to 255 and become Color values when divided by 255, so
	/// redColor is about (1, 0.235, 0.235, 1). Every colour here has alpha 255, which is fully
	/// opaque.
	/// </summary>
	public Color32 redColor = new Color32(255, 60, 60, 255);

	/// <summary>
	/// Holds the same value as defaultColor, but the two are separate serialized fields, so either
	/// can be changed in the inspector without affecting the other.
	/// </summary>
	public Color32 whiteColor = new Color32(255, 255, 255, 255);

	public Color32 pinkColor = new Color32(255, 120, 200, 255);

	public Color32 pinkWhiteColor = new Color32(255, 200, 230, 255);

	public Color32 blueColor = new Color32(60, 100, 255, 255);

	public Color32 purpleColor = new Color32(170, 80, 255, 255);

	public Color32 cyanColor = new Color32(0, 220, 255, 255);

	public Color32 greenColor = new Color32(60, 255, 90, 255);

	public Color32 cyanGreenColor = new Color32(0, 255, 190, 255);

	public Color32 lightBlueColor = new Color32(140, 200, 255, 255);

	/// <summary>
	/// A lighter shade of lightBlueColor: red rises from 140 to 170 and green from 200 to 215,
	/// while blue stays 255.
	/// </summary>
	public Color32 lightBlueColorMayorVillage = new Color32(170, 215, 255, 255);

	public Color32 homeColor = new Color32(255, 210, 150, 255);

	/// <summary>
	/// Each home variant raises green and blue: 210 and 150 for homeColor, 225 and 180 here, and
	/// 235 and 200 for MayorVillage.
	/// </summary>
	public Color32 homeColorUptown = new Color32(255, 225, 180, 255);

	public Color32 homeColorMayorVillage = new Color32(255, 235, 200, 255);

	/// <summary>
	/// mallColor and labColor are near-white tints, with at least 200 in every channel.
	/// </summary>
	public Color32 mallColor = new Color32(255, 240, 210, 255);

	public Color32 labColor = new Color32(200, 255, 230, 255);

	/// <summary>
	/// lakeColor's red channel is 0, against 80 in poolColor.
	/// </summary>
	public Color32 lakeColor = new Color32(0, 213, 255, 255);

	public Color32 poolColor = new Color32(80, 200, 255, 255);

	/// <summary>
	/// Raises two channels of poolColor: red from 80 to 150 and green from 200 to 225, with blue
	/// staying 255.
	/// </summary>
	public Color32 poolColorLighter = new Color32(150, 225, 255, 255);

	/// <summary>
	/// privateClubColor and pinkColor share full red and differ in green and blue: 80 and 160 here
	/// against 120 and 200.
	/// </summary>
	public Color32 privateClubColor = new Color32(255, 80, 160, 255);

	public Color32 fireStationColor = new Color32(255, 140, 80, 255);

	public Color32 zooColor = new Color32(220, 255, 160, 255);

	/// <summary>
	/// Changing an initializer here affects only new components; scenes and prefabs already saved
	/// keep their stored colour.
	/// </summary>
	public Color32 arenaRingColor = new Color32(255, 230, 120, 255);
}
