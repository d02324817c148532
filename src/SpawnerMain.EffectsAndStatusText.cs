/*
 * Looks up light colours from preset names, sets light ranges, spawns particle effects and UI item
 * animations by name, tests whether a world point is inside any active player's view, and routes
 * short status-text calls to one full overload. Everything reads shared game state through gc:
 * level theme, blood setting, scale mode, player agents and the particle effect list.
 * GetLightColor and SpawnParticleEffect choose by exact string match, so a misspelt name quietly
 * gives the default colour or no effect at all. SpawnParticleEffect registers each object it
 * creates in gc.particleEffectsList and then parents and scales it.
 */
using Pathfinding;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.Video;
using UnityEngine.AI;
using Rewired;
using UnityEngine.Networking;
using DialogToolKit;
using System.Diagnostics.CodeAnalysis;
public partial class SpawnerMain : MonoBehaviour {

	/// <summary>
	/// Returns the colour for a light preset name by writing it into a fresh LightReal and reading
	/// it back. Most names map to a single colour field, but HomeLight, HospitalLight, PoolLight
	/// and LightBlueLight also depend on gc.levelTheme. For example, "HomeLight" gives
	/// homeColorUptown when the theme is 4, homeColorMayorVillage when it is 5, and homeColor for
	/// any other value. A name with no case leaves lightReal2Color at whatever the new LightReal
	/// starts with.
	/// </summary>
	public Color GetLightColor(string lightRealName){
		LightReal lightReal = new LightReal ();
		switch (lightRealName) {
		// Matching is exact and case-sensitive, so "redlight" does not find the RedLight case.
		case "DefaultLight":
			lightReal.lightReal2Color = defaultColor;
			break;
		case "RedLight":
			lightReal.lightReal2Color = redColor;
			break;
		case "WhiteLight":
			lightReal.lightReal2Color = whiteColor;
			break;
		case "PinkLight":
			lightReal.lightReal2Color = pinkColor;
			break;
		case "PinkWhiteLight":
			lightReal.lightReal2Color = pinkWhiteColor;
			break;
		case "BlueLight":
			lightReal.lightReal2Color = blueColor;
			break;
		case "PurpleLight":
			lightReal.lightReal2Color = purpleColor;
			break;
		case "CyanLight":
			lightReal.lightReal2Color = cyanColor;
			break;
		case "GreenLight":
			lightReal.lightReal2Color = greenColor;
			break;
		case "CyanGreenLight":
			lightReal.lightReal2Color = cyanGreenColor;
			break;
		case "LabLight":
			lightReal.lightReal2Color = labColor;
			break;
		case "HomeLight":
			// Only themes 4 and 5 have their own home colour; every other theme falls back to
			// homeColor.
			if (gc.levelTheme == 4) {
				lightReal.lightReal2Color = homeColorUptown;
			} else if (gc.levelTheme == 5) {
				lightReal.lightReal2Color = homeColorMayorVillage;
			} else {
				lightReal.lightReal2Color = homeColor;
			}
			break;
		// Kitchen, Office and Bank lights share whiteColor, and Hospital uses it too outside theme
		// 5.
		case "KitchenLight":
			lightReal.lightReal2Color = whiteColor;
			break;
		case "OfficeLight":
			lightReal.lightReal2Color = whiteColor;
			break;
		case "HospitalLight":
			// In theme 5 the hospital uses the same colour as homes in that theme instead of
			// white.
			if (gc.levelTheme == 5) {
				lightReal.lightReal2Color = homeColorMayorVillage;
			} else {
				lightReal.lightReal2Color = whiteColor;
			}
			break;
		case "BankLight":
			lightReal.lightReal2Color = whiteColor;
			break;
		case "GraveyardLight":
			lightReal.lightReal2Color = cyanColor;
			break;
		case "FarmLight":
			lightReal.lightReal2Color = homeColor;
			break;
		case "PoolLight":
			// Theme 5 swaps in the lighter pool colour; every other theme uses poolColor.
			if (gc.levelTheme == 5) {
				lightReal.lightReal2Color = poolColorLighter;
			} else {
				lightReal.lightReal2Color = poolColor;
			}
			break;
		case "ZooLight":
			lightReal.lightReal2Color = zooColor;
			break;
		case "PrivateClubLight":
			lightReal.lightReal2Color = privateClubColor;
			break;
		case "LightBlueLight":
			if (gc.levelTheme == 5) {
				lightReal.lightReal2Color = lightBlueColorMayorVillage;
			} else {
				lightReal.lightReal2Color = lightBlueColor;
			}
			break;
		case "FireStationLight":
			lightReal.lightReal2Color = fireStationColor;
			break;
		case "ArenaRingLight":
			lightReal.lightReal2Color = arenaRingColor;
			break;
		case "LakeLight":
			lightReal.lightReal2Color = lakeColor;
			break;
		// MallLight and TVStationLight both return mallColor.
		case "MallLight":
			lightReal.lightReal2Color = mallColor;
			break;
		case "TVStationLight":
			lightReal.lightReal2Color = mallColor;
			break;
		}

		return lightReal.lightReal2Color;
	}

	/// <summary>
	/// Sets the light's range from a small code: 0 gives 5 units and 1 gives 10. Any other code
	/// leaves the range the light already had.
	/// </summary>
	public void SetLightRange(Light myLight, int lightRange, bool fancyLight){
		switch (lightRange) {
		case 0:
			myLight.range = 5;
			break;
		case 1:
			myLight.range = 10;
			break;
		}
	}

	/// <summary>
	/// Convenience overload that passes a null parent, so the effect goes under
	/// particleEffectTransform.
	/// </summary>
	public GameObject SpawnParticleEffect(string effectType, Vector3 particleEffectPos, float angle){
		return SpawnParticleEffect (effectType, particleEffectPos, angle, null);
	}

	/// <summary>
	/// Creates the named effect at the x and y of particleEffectPos and returns it, or null when
	/// the name has no case or blood is turned off. Effects that read the angle (blood hits, bullet
	/// hits, trails, electrocution, melee trail) are rotated about z by that many degrees.
	/// Explosions, fire, smoke and the other cases always spawn with no rotation. After creation
	/// the object is registered, parented, rescaled and possibly renamed, in that order.
	/// </summary>
	public GameObject SpawnParticleEffect(string effectType, Vector3 particleEffectPos, float angle, Transform myParent){
		GameObject gObject = null;
		// The z of the caller's position is dropped; every effect spawns at this depth of 0.
		float particleDepth = 0;
		Vector3 particleVector3;
		// Set only by the bullet trail cases. It makes each trail variant take the shared name
		// "BulletTrail" after it is spawned.
		bool forceName = false;
		string gName = "";
		switch (effectType) {
		case "AirParticles":
			particleVector3 = new Vector3(particleEffectPos.x,particleEffectPos.y,particleDepth);
			gObject = particleAirParticlesPrefab.Spawn(particleVector3, Quaternion.Euler(0,0,0));
			break;
		case "BloodExplosion":
			// With gc.bloodEnabled false the blood cases spawn nothing, so the method returns null
			// and nothing is added to particleEffectsList. Callers must therefore accept a null
			// result for these names.
			if(gc.bloodEnabled){
				particleVector3 = new Vector3(particleEffectPos.x,particleEffectPos.y,particleDepth);
				gObject = particleBloodExplosionPrefab.Spawn(particleVector3, Quaternion.Euler(0,0,0));
			}
			break;
		// The ghost blood explosion and BloodTrail are not gated by gc.bloodEnabled and always
		// spawn.
		case "BloodExplosionGhost":
			particleVector3 = new Vector3(particleEffectPos.x,particleEffectPos.y,particleDepth);
			gObject = particleBloodExplosionGhostPrefab.Spawn(particleVector3, Quaternion.Euler(0,0,0));
			break;
		case "BloodHit":
			if(gc.bloodEnabled){
				particleVector3 = new Vector3(particleEffectPos.x,particleEffectPos.y,particleDepth);
				gObject = particleBloodHitPrefab.Spawn(particleVector3, Quaternion.Euler(0,0,angle));
			}
			break;
		case "BloodHitMed":
			if(gc.bloodEnabled){
				particleVector3 = new Vector3(particleEffectPos.x,particleEffectPos.y,particleDepth);
				gObject = particleBloodHitMedPrefab.Spawn(particleVector3, Quaternion.Euler(0,0,angle));
			}
			break;
		case "BloodHitLarge":
			if(gc.bloodEnabled){
				particleVector3 = new Vector3(particleEffectPos.x,particleEffectPos.y,particleDepth);
				gObject = particleBloodHitLargePrefab.Spawn(particleVector3, Quaternion.Euler(0,0,angle));
			}
			break;
		case "BloodHitYellow":
			if(gc.bloodEnabled){
				particleVector3 = new Vector3(particleEffectPos.x,particleEffectPos.y,particleDepth);
				gObject = particleBloodHitYellowPrefab.Spawn(particleVector3, Quaternion.Euler(0,0,angle));
			}
			break;
		case "BloodHitYellowMed":
			if(gc.bloodEnabled){
				particleVector3 = new Vector3(particleEffectPos.x,particleEffectPos.y,particleDepth);
				gObject = particleBloodHitYellowMedPrefab.Spawn(particleVector3, Quaternion.Euler(0,0,angle));
			}
			break;
		case "BloodHitYellowLarge":
			if(gc.bloodEnabled){
				particleVector3 = new Vector3(particleEffectPos.x,particleEffectPos.y,particleDepth);
				gObject = particleBloodHitYellowLargePrefab.Spawn(particleVector3, Quaternion.Euler(0,0,angle));
			}
			break;
		case "BloodTrail":
			particleVector3 = new Vector3(particleEffectPos.x,particleEffectPos.y,particleDepth);
			gObject = particleBloodTrailPrefab.Spawn(particleVector3, Quaternion.Euler(0,0,angle));
			break;
		case "BulletHit":
			particleVector3 = new Vector3(particleEffectPos.x,particleEffectPos.y,particleDepth);
			gObject = particleBulletHitPrefab.Spawn(particleVector3, Quaternion.Euler(0,0,angle));
			break;
		case "BulletHitTranquilizer":
			particleVector3 = new Vector3(particleEffectPos.x,particleEffectPos.y,particleDepth);
			gObject = particleBulletHitTranquilizerPrefab.Spawn(particleVector3, Quaternion.Euler(0,0,angle));
			break;
		case "BulletHitTaser":
			particleVector3 = new Vector3(particleEffectPos.x,particleEffectPos.y,particleDepth);
			gObject = particleBulletHitTaserPrefab.Spawn(particleVector3, Quaternion.Euler(0,0,angle));
			break;
		case "BulletHitShrinkRay":
			particleVector3 = new Vector3(particleEffectPos.x,particleEffectPos.y,particleDepth);
			gObject = particleBulletHitShrinkRayPrefab.Spawn(particleVector3, Quaternion.Euler(0,0,angle));
			break;
		case "BulletHitFreezeRay":
			particleVector3 = new Vector3(particleEffectPos.x,particleEffectPos.y,particleDepth);
			gObject = particleBulletHitFreezeRayPrefab.Spawn(particleVector3, Quaternion.Euler(0,0,angle));
			break;
		case "BulletHitLaser":
			particleVector3 = new Vector3(particleEffectPos.x,particleEffectPos.y,particleDepth);
			gObject = particleBulletHitLaserPrefab.Spawn(particleVector3, Quaternion.Euler(0,0,angle));
			break;
		case "BulletHitZombieSpit":
			particleVector3 = new Vector3(particleEffectPos.x,particleEffectPos.y,particleDepth);
			gObject = particleBulletHitZombieSpitPrefab.Spawn(particleVector3, Quaternion.Euler(0,0,angle));
			break;
		case "BulletHitMindControl":
			particleVector3 = new Vector3(particleEffectPos.x,particleEffectPos.y,particleDepth);
			gObject = particleBulletHitMindControlPrefab.Spawn(particleVector3, Quaternion.Euler(0,0,angle));
			break;
		// Every trail variant below gets this same name, so code that looks a trail up by name
		// cannot tell the variants apart.
		case "BulletTrail":
			particleVector3 = new Vector3(particleEffectPos.x,particleEffectPos.y,particleDepth);
			gObject = particleBulletTrailPrefab.Spawn(particleVector3, Quaternion.Euler(0,0,angle));
			forceName = true;
			gName = "BulletTrail";
			break;
		case "BulletTrailTranquilizer":
			Debug.LogError ("TRANQ");
			particleVector3 = new Vector3(particleEffectPos.x,particleEffectPos.y,particleDepth);
			gObject = particleBulletTrailTranquilizerPrefab.Spawn(particleVector3, Quaternion.Euler(0,0,angle));
			forceName = true;
			gName = "BulletTrail";
			break;
		case "BulletTrailTaser":
			particleVector3 = new Vector3(particleEffectPos.x,particleEffectPos.y,particleDepth);
			gObject = particleBulletTrailTaserPrefab.Spawn(particleVector3, Quaternion.Euler(0,0,angle));
			forceName = true;
			gName = "BulletTrail";
			break;
		case "BulletTrailShrinkRay":
			particleVector3 = new Vector3(particleEffectPos.x,particleEffectPos.y,particleDepth);
			gObject = particleBulletTrailShrinkRayPrefab.Spawn(particleVector3, Quaternion.Euler(0,0,angle));
			forceName = true;
			gName = "BulletTrail";
			break;
		case "BulletTrailFreezeRay":
			particleVector3 = new Vector3(particleEffectPos.x,particleEffectPos.y,particleDepth);
			gObject = particleBulletTrailFreezeRayPrefab.Spawn(particleVector3, Quaternion.Euler(0,0,angle));
			forceName = true;
			gName = "BulletTrail";
			break;
		case "BulletTrailLaser":
			particleVector3 = new Vector3(particleEffectPos.x,particleEffectPos.y,particleDepth);
			gObject = particleBulletTrailLaserPrefab.Spawn(particleVector3, Quaternion.Euler(0,0,angle));
			forceName = true;
			gName = "BulletTrail";
			break;
		case "BulletTrailZombieSpit":
			particleVector3 = new Vector3(particleEffectPos.x,particleEffectPos.y,particleDepth);
			gObject = particleBulletTrailZombieSpitPrefab.Spawn(particleVector3, Quaternion.Euler(0,0,angle));
			forceName = true;
			gName = "BulletTrail";
			break;
		case "BulletTrailMindControl":
			particleVector3 = new Vector3(particleEffectPos.x,particleEffectPos.y,particleDepth);
			gObject = particleBulletTrailMindControlPrefab.Spawn(particleVector3, Quaternion.Euler(0,0,angle));
			forceName = true;
			gName = "BulletTrail";
			break;
		case "BulletTrailGhostBlaster":
			particleVector3 = new Vector3(particleEffectPos.x,particleEffectPos.y,particleDepth);
			gObject = particleBulletTrailGhostBlasterPrefab.Spawn(particleVector3, Quaternion.Euler(0,0,angle));
			forceName = true;
			gName = "BulletTrail";
			break;
		case "BulletTrailClear":
			particleVector3 = new Vector3(particleEffectPos.x,particleEffectPos.y,particleDepth);
			gObject = particleBulletTrailClearPrefab.Spawn(particleVector3, Quaternion.Euler(0,0,angle));
			forceName = true;
			gName = "BulletTrail";
			break;
		case "Electrocution":
			particleVector3 = new Vector3(particleEffectPos.x,particleEffectPos.y,particleDepth);
			gObject = particleElectrocutionPrefab.Spawn(particleVector3, Quaternion.Euler(0,0,angle));
			break;
		// Explosions ignore the angle argument and always use zero rotation.
		case "Explosion":
			particleVector3 = new Vector3(particleEffectPos.x,particleEffectPos.y,particleDepth);
			gObject = particleExplosionPrefab.Spawn(particleVector3, Quaternion.Euler(0,0,0));
			break;
		case "ExplosionBig":
			particleVector3 = new Vector3(particleEffectPos.x,particleEffectPos.y,particleDepth);
			gObject = particleExplosionBigPrefab.Spawn(particleVector3, Quaternion.Euler(0,0,0));
			break;
		case "ExplosionHuge":
			particleVector3 = new Vector3(particleEffectPos.x,particleEffectPos.y,particleDepth);
			gObject = particleExplosionHugePrefab.Spawn(particleVector3, Quaternion.Euler(0,0,0));
			break;
		case "ExplosionRidiculous":
			particleVector3 = new Vector3(particleEffectPos.x,particleEffectPos.y,particleDepth);
			gObject = particleExplosionRidiculousPrefab.Spawn(particleVector3, Quaternion.Euler(0,0,0));
			break;
		case "ExplosionEMP":
			particleVector3 = new Vector3(particleEffectPos.x,particleEffectPos.y,particleDepth);
			gObject = particleExplosionEMPPrefab.Spawn(particleVector3, Quaternion.Euler(0,0,0));
			break;
		case "ExplosionDizzy":
			particleVector3 = new Vector3(particleEffectPos.x,particleEffectPos.y,particleDepth);
			gObject = particleExplosionDizzyPrefab.Spawn(particleVector3, Quaternion.Euler(0,0,0));
			break;
		case "ExplosionWarp":
			particleVector3 = new Vector3(particleEffectPos.x,particleEffectPos.y,particleDepth);
			gObject = particleExplosionWarpPrefab.Spawn(particleVector3, Quaternion.Euler(0,0,0));
			break;
		case "ExplosionPowerSap":
			particleVector3 = new Vector3(particleEffectPos.x,particleEffectPos.y,particleDepth);
			gObject = particleExplosionPowerSapPrefab.Spawn(particleVector3, Quaternion.Euler(0,0,0));
			break;
		case "ExplosionStomp":
			particleVector3 = new Vector3(particleEffectPos.x,particleEffectPos.y,particleDepth);
			gObject = particleExplosionStompPrefab.Spawn(particleVector3, Quaternion.Euler(0,0,0));
			break;
		case "ExplosionMindControl":
			particleVector3 = new Vector3(particleEffectPos.x,particleEffectPos.y,particleDepth);
			gObject = particleExplosionMindControlPrefab.Spawn(particleVector3, Quaternion.Euler(0,0,0));
			break;
		case "Fire":
			particleVector3 = new Vector3(particleEffectPos.x,particleEffectPos.y,particleDepth);
			gObject = particleFirePrefab.Spawn(particleVector3, Quaternion.Euler(0,0,0));
			break;
		case "FireBarrel":
			particleVector3 = new Vector3(particleEffectPos.x,particleEffectPos.y,particleDepth);
			gObject = particleFireBarrelPrefab.Spawn(particleVector3, Quaternion.Euler(0,0,0));
			break;
		case "FireExtinguisher":
			particleVector3 = new Vector3(particleEffectPos.x,particleEffectPos.y,particleDepth);
			gObject = particleFireExtinguisherPrefab.Spawn(particleVector3, Quaternion.Euler(0,0,0));
			break;
		case "Flamethrower":
			particleVector3 = new Vector3(particleEffectPos.x,particleEffectPos.y,particleDepth);
			gObject = particleFlamethrowerPrefab.Spawn(particleVector3, Quaternion.Euler(0,0,0));
			break;
		case "Gas":
			particleVector3 = new Vector3(particleEffectPos.x,particleEffectPos.y,particleDepth);
			gObject = particleGasPrefab.Spawn(particleVector3, Quaternion.Euler(0,0,0));
			break;
		case "LeafBlower":
			particleVector3 = new Vector3(particleEffectPos.x,particleEffectPos.y,particleDepth);
			gObject = particleLeafBlowerPrefab.Spawn(particleVector3, Quaternion.Euler(0,0,0));
			break;
		case "ResearchGun":
			particleVector3 = new Vector3(particleEffectPos.x,particleEffectPos.y,particleDepth);
			gObject = particleResearchGunPrefab.Spawn(particleVector3, Quaternion.Euler(0,0,0));
			break;
		case "MeleeTrail":
			particleVector3 = new Vector3(particleEffectPos.x,particleEffectPos.y,particleDepth);
			gObject = particleMeleeTrailPrefab.Spawn(particleVector3, Quaternion.Euler(0,0,angle));
			break;
		case "MusicNotes":
			particleVector3 = new Vector3(particleEffectPos.x,particleEffectPos.y,particleDepth);
			gObject = particleMusicNotesPrefab.Spawn(particleVector3, Quaternion.Euler(0,0,0));
			break;
		case "ObjectDestroyed":
			particleVector3 = new Vector3(particleEffectPos.x,particleEffectPos.y,particleDepth);
			gObject = particleObjectDestroyedPrefab.Spawn(particleVector3, Quaternion.Euler(0,0,0));
			break;
		case "ObjectDestroyedSmoke":
			particleVector3 = new Vector3(particleEffectPos.x,particleEffectPos.y,particleDepth);
			gObject = particleObjectDestroyedSmokePrefab.Spawn(particleVector3, Quaternion.Euler(0,0,0));
			break;
		case "SecurityCamBeam":
			particleVector3 = new Vector3(particleEffectPos.x,particleEffectPos.y,particleDepth);
			gObject = particleSecurityCamBeamPrefab.Spawn(particleVector3, Quaternion.Euler(0,0,0));
			break;
		case "SecurityCamBeam2":
			particleVector3 = new Vector3(particleEffectPos.x,particleEffectPos.y,particleDepth);
			gObject = particleSecurityCamBeam2Prefab.Spawn(particleVector3, Quaternion.Euler(0,0,0));
			break;
		case "SecurityCamBeam3":
			particleVector3 = new Vector3(particleEffectPos.x,particleEffectPos.y,particleDepth);
			gObject = particleSecurityCamBeam3Prefab.Spawn(particleVector3, Quaternion.Euler(0,0,0));
			break;
		case "SecurityCamBeam4":
			particleVector3 = new Vector3(particleEffectPos.x,particleEffectPos.y,particleDepth);
			gObject = particleSecurityCamBeam4Prefab.Spawn(particleVector3, Quaternion.Euler(0,0,0));
			break;
		case "SecurityCamBeam5":
			particleVector3 = new Vector3(particleEffectPos.x,particleEffectPos.y,particleDepth);
			gObject = particleSecurityCamBeam5Prefab.Spawn(particleVector3, Quaternion.Euler(0,0,0));
			break;
		case "SecurityCamBeam6":
			particleVector3 = new Vector3(particleEffectPos.x,particleEffectPos.y,particleDepth);
			gObject = particleSecurityCamBeam6Prefab.Spawn(particleVector3, Quaternion.Euler(0,0,0));
			break;
		case "SlimeExplosion":
			particleVector3 = new Vector3(particleEffectPos.x,particleEffectPos.y,particleDepth);
			gObject = particleSlimeExplosionPrefab.Spawn(particleVector3, Quaternion.Euler(0,0,0));
			break;
		case "OozeExplosion":
			particleVector3 = new Vector3(particleEffectPos.x,particleEffectPos.y,particleDepth);
			gObject = particleOozeExplosionPrefab.Spawn(particleVector3, Quaternion.Euler(0,0,0));
			break;
		case "WaterSpray":
			particleVector3 = new Vector3(particleEffectPos.x,particleEffectPos.y,particleDepth);
			gObject = particleWaterSprayPrefab.Spawn(particleVector3, Quaternion.Euler(0,0,0));
			break;
		case "WaterExplosion":
			particleVector3 = new Vector3(particleEffectPos.x,particleEffectPos.y,particleDepth);
			gObject = particleWaterExplosionPrefab.Spawn(particleVector3, Quaternion.Euler(0,0,0));
			break;
		case "Smoke":
			particleVector3 = new Vector3(particleEffectPos.x,particleEffectPos.y,particleDepth);
			gObject = particleSmokePrefab.Spawn(particleVector3, Quaternion.Euler(0,0,0));
			break;
		case "SmokePuffs":
			particleVector3 = new Vector3(particleEffectPos.x,particleEffectPos.y,particleDepth);
			gObject = particleSmokePuffsPrefab.Spawn(particleVector3, Quaternion.Euler(0,0,0));
			break;
		case "Hack":
			particleVector3 = new Vector3(particleEffectPos.x,particleEffectPos.y,particleDepth);
			gObject = particleHackPrefab.Spawn(particleVector3, Quaternion.Euler(0,0,0));
			break;
		case "Hack2":
			particleVector3 = new Vector3(particleEffectPos.x,particleEffectPos.y,particleDepth);
			gObject = particleHack2Prefab.Spawn(particleVector3, Quaternion.Euler(0,0,0));
			break;
		case "Spawn":
			particleVector3 = new Vector3(particleEffectPos.x,particleEffectPos.y,particleDepth);
			gObject = particleSpawnPrefab.Spawn(particleVector3, Quaternion.Euler(0,0,0));
			break;
		case "WallDestroyed":
			particleVector3 = new Vector3(particleEffectPos.x,particleEffectPos.y,particleDepth);
			gObject = particleWallDestroyedPrefab.Spawn(particleVector3, Quaternion.Euler(0,0,0));
			break;
		}

		// Only a spawned object is processed; a null result from an unknown name or disabled blood
		// skips registration and is returned as-is.
		if (gObject != null) {
			// Adds the object's ParticleEffect component to the shared list kept by gc.
			gc.particleEffectsList.Add (gObject.GetComponent<ParticleEffect> ());

			// With no caller parent, the effect goes under the common particle container. With a
			// caller parent, hasParent is flagged on the effect before it is attached to that
			// transform.
			if (myParent == null) {
				gObject.transform.parent = particleEffectTransform;

			} else {
				gObject.GetComponent<ParticleEffect> ().hasParent = true;
				gObject.transform.parent = myParent;
			}

			// Assigning transform.parent keeps the world scale, which can leave a parent's scale
			// baked into localScale. Resetting it here gives a unit local scale after parenting.
			gObject.transform.localScale = Vector3.one;

			if (forceName == true) {
				gObject.name = gName;
			}

			// This runs after the reset to one, so in scaled-down mode the effect ends at 0.666 in
			// x and y and 1 in z.
			if(gc.scaledDown){
				gObject.transform.localScale = new Vector3(0.666f, 0.666f, 1);
			}
		}

		return gObject;
	}

	/// <summary>
	/// Spawns a UI animation at animPos with z fixed to 1, then plays the animator state whose name
	/// equals animType. UseItem shows mySprite at speed 4, and EquipItem clears the sprite and runs
	/// at speed 5. Any other type keeps the sprite and speed the object already had. The myMainGUI
	/// argument is not read here.
	/// </summary>
	public UIAnim SpawnUIAnim(string animType, Vector3 animPos, Sprite mySprite, MainGUI myMainGUI) {
		Vector3 uiAnimPos = new Vector3 (animPos.x, animPos.y, 1);
		UIAnim gObject = uiAnimPrefab.Spawn(uiAnimPos);

		// The hasSetParent flag limits reparenting under UIAnimTransform to the first time an
		// object comes through here.
		if (gObject.hasSetParent == false) {
			gObject.tr.SetParent (UIAnimTransform);
			gObject.hasSetParent = true;
		}

		switch (animType) {
		case "UseItem":
			gObject.image.sprite = mySprite;
			gObject.animator.speed = 4;
			break;
		case "EquipItem":
			gObject.image.sprite = null;
			gObject.animator.speed = 5;
			break;
		}

		// animType must also be a state name in the animator, because it is passed straight to
		// Play.
		gObject.animator.Play (animType);

		return gObject;
	}

	/// <summary>
	/// Returns true if pos lies inside the view of any active player, checking player 1 first and
	/// returning on the first hit. The rectangle test is used in single-player or split-screen
	/// play. The viewport test on each player's camera is used in shared-screen coop or four-player
	/// play.
	/// </summary>
	public bool PositionOnCamera(Vector2 pos){

		// This branch is taken when neither coop nor four-player mode is on, or whenever the
		// screen is split. In split screen each player has a separate camera position to test.
		if ((gc.coopMode == false && gc.fourPlayerMode == false) || gc.splitScreen == true) {
			// These are half-extents: the test accepts points within 13 units horizontally and 8
			// vertically of the camera position. The comparisons are strict. With the camera at
			// (0,0), pos (12,7) returns true, but pos (13,0) fails because 0 > 13 - 13 is false.
			float cameraWidth = 13;
			float cameraHeight = 8;
			Vector2 playerPos = gc.playerAgent.agentCamera.curPosition;

			if (playerPos.x > pos.x - cameraWidth && playerPos.x < pos.x + cameraWidth && playerPos.y > pos.y - cameraHeight && playerPos.y < pos.y + cameraHeight) {
				return true;
			}

			// Extra players are checked only in coop or four-player mode, which in this branch
			// means split screen. Player 2 is checked in both of those modes.
			if (gc.coopMode == true || gc.fourPlayerMode == true) {
				playerPos = gc.playerAgent2.agentCamera.curPosition;

				if (playerPos.x > pos.x - cameraWidth && playerPos.x < pos.x + cameraWidth && playerPos.y > pos.y - cameraHeight && playerPos.y < pos.y + cameraHeight) {
					return true;
				}

				// Players 3 and 4 exist only in four-player mode, and player 4 is skipped when the
				// session is marked three-player.
				if (gc.fourPlayerMode == true) {
					playerPos = gc.playerAgent3.agentCamera.curPosition;

					if (playerPos.x > pos.x - cameraWidth && playerPos.x < pos.x + cameraWidth && playerPos.y > pos.y - cameraHeight && playerPos.y < pos.y + cameraHeight) {
						return true;
					}

					if (gc.sessionDataBig.threePlayer == false) {
						playerPos = gc.playerAgent4.agentCamera.curPosition;

						if (playerPos.x > pos.x - cameraWidth && playerPos.x < pos.x + cameraWidth && playerPos.y > pos.y - cameraHeight && playerPos.y < pos.y + cameraHeight) {
							return true;
						}
					}
				}
			}
		} else {
			// In shared-screen multiplayer the point is projected into each player's camera
			// viewport, where 0 to 1 covers the visible area.
			Vector3 viewPos = gc.playerAgent.agentCamera.originalCamera.WorldToViewportPoint (pos);

			// The 0.1 margin on each side counts points just off screen as visible. A viewport x
			// of 1.05 passes, while 1.1 does not.
			if (viewPos.x > -0.1f && viewPos.x < 1.1f && viewPos.y > -0.1f && viewPos.y < 1.1f) {
				return true;
			}

			if (gc.coopMode == true || gc.fourPlayerMode == true) {
				viewPos = gc.playerAgent2.agentCamera.originalCamera.WorldToViewportPoint (pos);

				if (viewPos.x > -0.1f && viewPos.x < 1.1f && viewPos.y > -0.1f && viewPos.y < 1.1f) {
					return true;
				}

				if (gc.fourPlayerMode == true) {
					viewPos = gc.playerAgent3.agentCamera.originalCamera.WorldToViewportPoint (pos);

					if (viewPos.x > -0.1f && viewPos.x < 1.1f && viewPos.y > -0.1f && viewPos.y < 1.1f) {
						return true;
					}

					if (gc.sessionDataBig.threePlayer == false) {
						viewPos = gc.playerAgent4.agentCamera.originalCamera.WorldToViewportPoint (pos);

						if (viewPos.x > -0.1f && viewPos.x < 1.1f && viewPos.y > -0.1f && viewPos.y < 1.1f) {
							return true;
						}
					}
				}
			}
		}

		// Reached only when no checked player's view contains the point.
		return false;
	}

	/// <summary>
	/// Each of these overloads forwards to the seven-argument SpawnStatusText and fills the
	/// arguments it omits. textDB and both extra texts default to an empty string, and
	/// cameFromClient defaults to NetworkInstanceId.Invalid.
	/// </summary>
	public StatusText SpawnStatusText(PlayfieldObject myPlayfieldObject, string textType, string myText){
		return SpawnStatusText (myPlayfieldObject, textType, myText, "", NetworkInstanceId.Invalid, "", "");
	}

	/// <summary>
	/// With two extra strings after myText, they go to extraText1 and extraText2, not to textDB.
	/// The six-string overload takes textDB before the two extras.
	/// </summary>
	public StatusText SpawnStatusText(PlayfieldObject myPlayfieldObject, string textType, string myText, string extraText1, string extraText2){
		return SpawnStatusText (myPlayfieldObject, textType, myText, "", NetworkInstanceId.Invalid, extraText1, extraText2);
	}

	public StatusText SpawnStatusText(PlayfieldObject myPlayfieldObject, string textType, string myText, string textDB){
		return SpawnStatusText (myPlayfieldObject, textType, myText, textDB, NetworkInstanceId.Invalid, "", "");
	}

	public StatusText SpawnStatusText(PlayfieldObject myPlayfieldObject, string textType, string myText, string textDB, string extraText1, string extraText2){
		return SpawnStatusText (myPlayfieldObject, textType, myText, textDB, NetworkInstanceId.Invalid, extraText1, extraText2);
	}

	/// <summary>
	/// Passes the given network id through as cameFromClient, with empty textDB and extra texts.
	/// </summary>
	public StatusText SpawnStatusText(PlayfieldObject myPlayfieldObject, string textType, string myText, NetworkInstanceId cameFromClient){
		return SpawnStatusText (myPlayfieldObject, textType, myText, "", cameFromClient, "", "");
	}

	public StatusText SpawnStatusText(PlayfieldObject myPlayfieldObject, string textType, string myText, NetworkInstanceId cameFromClient, string extraText1, string extraText2){
		return SpawnStatusText (myPlayfieldObject, textType, myText, "", cameFromClient, extraText1, extraText2);
	}

	/// <summary>
	/// Takes both a textDB key and a network id, with the extra texts left empty.
	/// </summary>
	public StatusText SpawnStatusText(PlayfieldObject myPlayfieldObject, string textType, string myText, string textDB, NetworkInstanceId cameFromClient){
		return SpawnStatusText (myPlayfieldObject, textType, myText, textDB, cameFromClient, "", "");
	}
}
