/*
 * Spreads a long, fixed run of CreatePool calls over several frames, so the work for the listed
 * prefabs does not all land in one frame. One coroutine calls CreatePool on each prefab field in
 * turn, each with its own count. After every call it checks how much unscaled real time has passed
 * against a 0.02-second allowance. Once the allowance is exceeded, it yields to the next frame and
 * starts a fresh allowance. The field creatingPools is raised when the run starts and lowered only
 * after the final call and its check, so it covers the whole multi-frame span.
 */
using System.Collections;
using UnityEngine;

public partial class SpawnerMain : MonoBehaviour
{
	/// <summary>
	/// The yields only spread the work if this is driven as a coroutine, for example through
	/// StartCoroutine. Calling it just creates an iterator, and none of the body runs, not even the
	/// flag assignment, until the first MoveNext. Under Unity's scheduler, the code before the
	/// first yield that actually fires runs inside the call that starts the coroutine. That can be
	/// a whole run of early calls if they are cheap. Enumerating it by hand in a loop runs
	/// everything at once, because yield return null then simply continues.
	/// </summary>
	private IEnumerator CreatePoolsInitial()
	{
		// The allowance per frame is 0.02 s, or 20 ms. Time adds up across calls within one frame.
		// The test is strictly greater than, so an elapsed time of exactly 0.02 does not yield.
		// Raising this value packs more calls into each frame and finishes in fewer frames.
		// Lowering it toward zero makes nearly every call end its frame.
		float maxChunkTime = 0.02f;
		// Time.time holds one value for the whole frame, so it could not measure time spent inside
		// this frame. realtimeSinceStartup reads the clock on each access and ignores
		// Time.timeScale, so the allowance still works while the time scale is zero. The mark is
		// taken right before the first call, so the first chunk is measured from here.
		float loopStart = Time.realtimeSinceStartup;
		// This is set inside the iterator body, so it becomes true when the coroutine first runs,
		// not when the iterator is created. It then stays true across every yielded frame until
		// the last line of the method.
		creatingPools = true;
		// No yield comes before this call, so it always runs in the same step that started the
		// coroutine, whatever it costs.
		bulletPrefab.CreatePool(30);
		// Every call is followed by this same check. Example: if each call takes 8 ms, elapsed is
		// 8 ms after this call and 16 ms after the next, both within 0.02 s. After the third call
		// it is 24 ms, which exceeds the allowance, so the coroutine yields there after three
		// calls in that frame. The check only runs between calls, so one slow call can push a
		// frame well past 20 ms before any yield happens.
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			// This hands control back to Unity. The coroutine resumes at this point on the next
			// frame, with the local loopStart and all fields kept, so the run picks up at the
			// following call.
			yield return null;
			// Resetting the mark after resuming gives the new frame a fresh 20 ms. Without it,
			// elapsed would stay above 0.02 s from here on, so every later check would yield and
			// only one call would run per frame. The mark is not reset when no yield happens,
			// which is why time adds up across calls within a frame.
			loopStart = Time.realtimeSinceStartup;
		}
		bulletNormalPrefab.CreatePool(30);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		bulletShotgunPrefab.CreatePool(30);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		// Counts differ per prefab: 30 for the fields above, 5 here. Each literal is passed
		// straight to CreatePool and nothing else in this method reads it. Changing one count only
		// changes the work done in that call, and so how many calls fit into a frame.
		bulletRevolverPrefab.CreatePool(5);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		bulletWaterPrefab.CreatePool(30);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		bulletWater2Prefab.CreatePool(30);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		bulletFireExtinguisherPrefab.CreatePool(30);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		bulletLeafBlowerPrefab.CreatePool(30);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		bulletResearchGunPrefab.CreatePool(30);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		bulletFirePrefab.CreatePool(30);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		bulletTaserPrefab.CreatePool(5);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		bulletWaterPistolPrefab.CreatePool(5);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		bulletFreezeRayPrefab.CreatePool(5);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		bulletLaserPrefab.CreatePool(10);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		bulletShrinkPrefab.CreatePool(5);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		bulletZombieSpitPrefab.CreatePool(5);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		bulletMindControlPrefab.CreatePool(5);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		bulletRocketPrefab.CreatePool(5);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		bulletTranquilizerPrefab.CreatePool(5);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		// This is the last entry of the unsuffixed bullet group. The group has 20 calls, one more
		// than each suffixed group below, because it includes bulletGhostBlasterPrefab.
		bulletGhostBlasterPrefab.CreatePool(5);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		// The run now moves to the fields ending in _S. Position in this method alone decides when
		// each call happens. A call later in the list runs only after every earlier call has
		// returned, which may be several frames after the coroutine started.
		bulletPrefab_S.CreatePool(10);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		bulletNormalPrefab_S.CreatePool(10);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		bulletShotgunPrefab_S.CreatePool(10);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		bulletRevolverPrefab_S.CreatePool(5);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		bulletWaterPrefab_S.CreatePool(10);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		bulletWater2Prefab_S.CreatePool(10);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		bulletFireExtinguisherPrefab_S.CreatePool(10);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		bulletLeafBlowerPrefab_S.CreatePool(10);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		bulletResearchGunPrefab_S.CreatePool(10);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		bulletFirePrefab_S.CreatePool(10);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		bulletTaserPrefab_S.CreatePool(3);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		bulletWaterPistolPrefab_S.CreatePool(3);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		bulletFreezeRayPrefab_S.CreatePool(3);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		bulletLaserPrefab_S.CreatePool(3);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		bulletShrinkPrefab_S.CreatePool(3);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		bulletZombieSpitPrefab_S.CreatePool(3);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		bulletMindControlPrefab_S.CreatePool(3);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		bulletRocketPrefab_S.CreatePool(3);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		bulletTranquilizerPrefab_S.CreatePool(3);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		// The _M entries use the same counts as the _S entries, entry for entry: 10 for most, 5
		// for the revolver field, and 3 from the taser field on.
		bulletPrefab_M.CreatePool(10);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		bulletNormalPrefab_M.CreatePool(10);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		bulletShotgunPrefab_M.CreatePool(10);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		bulletRevolverPrefab_M.CreatePool(5);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		bulletWaterPrefab_M.CreatePool(10);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		bulletWater2Prefab_M.CreatePool(10);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		bulletFireExtinguisherPrefab_M.CreatePool(10);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		bulletLeafBlowerPrefab_M.CreatePool(10);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		bulletResearchGunPrefab_M.CreatePool(10);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		bulletFirePrefab_M.CreatePool(10);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		bulletTaserPrefab_M.CreatePool(3);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		bulletWaterPistolPrefab_M.CreatePool(3);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		bulletFreezeRayPrefab_M.CreatePool(3);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		bulletLaserPrefab_M.CreatePool(3);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		bulletShrinkPrefab_M.CreatePool(3);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		bulletZombieSpitPrefab_M.CreatePool(3);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		bulletMindControlPrefab_M.CreatePool(3);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		bulletRocketPrefab_M.CreatePool(3);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		bulletTranquilizerPrefab_M.CreatePool(3);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		// The _B entries repeat that layout and those counts once more. Each suffixed group is 19
		// calls, each followed by its own check. A group may therefore finish within one frame or
		// span several, depending only on how long the calls take.
		bulletPrefab_B.CreatePool(10);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		bulletNormalPrefab_B.CreatePool(10);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		bulletShotgunPrefab_B.CreatePool(10);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		bulletRevolverPrefab_B.CreatePool(5);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		bulletWaterPrefab_B.CreatePool(10);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		bulletWater2Prefab_B.CreatePool(10);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		bulletFireExtinguisherPrefab_B.CreatePool(10);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		bulletLeafBlowerPrefab_B.CreatePool(10);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		bulletResearchGunPrefab_B.CreatePool(10);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		bulletFirePrefab_B.CreatePool(10);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		bulletTaserPrefab_B.CreatePool(3);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		bulletWaterPistolPrefab_B.CreatePool(3);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		bulletFreezeRayPrefab_B.CreatePool(3);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		bulletLaserPrefab_B.CreatePool(3);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		bulletShrinkPrefab_B.CreatePool(3);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		bulletZombieSpitPrefab_B.CreatePool(3);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		bulletMindControlPrefab_B.CreatePool(3);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		bulletRocketPrefab_B.CreatePool(3);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		bulletTranquilizerPrefab_B.CreatePool(3);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		// After the bullet groups, the list moves on to other prefab fields. They use the same
		// call-then-check step and the same loopStart. Elapsed time from the final _B calls in the
		// current frame therefore still counts against this call.
		explosionPrefab.CreatePool(10);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		firePrefab.CreatePool(50);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		gasPrefab.CreatePool(20);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		itemPrefab.CreatePool(100);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		factoryObjectPrefab.CreatePool(30);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		wreckagePrefab.CreatePool(100);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		// 400 is the largest count in this method. The time check cannot split a single call, so
		// all the work CreatePool does for these 400 happens before control returns. Example: if 2
		// ms had passed since loopStart and this call takes 30 ms, the check reads 32 ms, above
		// 0.02 s, and the coroutine yields right after.
		wreckage2Prefab.CreatePool(400);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		noisePrefab.CreatePool(100);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		dangerPrefab.CreatePool(60);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		dangerCircleColliderPrefab.CreatePool(20);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		dangerBoxColliderPrefab.CreatePool(20);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		floorDecalPrefab.CreatePool(50);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		lightTempPrefab.CreatePool(80);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		lightTemp2Prefab.CreatePool(80);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		uiAnimPrefab.CreatePool(10);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		statusTextPrefab.CreatePool(40);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		talkTextPrefab.CreatePool(15);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		objectInfoPrefab.CreatePool(15);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		dizzyStarsPrefab.CreatePool(30);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		dizzyBStarsPrefab.CreatePool(30);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		stateIndicatorPrefab.CreatePool(20);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		// At 150 this is the second-largest count. The same rule holds: the following check only
		// decides whether to wait before the next call and never interrupts this one.
		agentHealthBarPrefab.CreatePool(150);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		soundHelperPrefab.CreatePool(50);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		statusEffectDisplayPiecePrefab.CreatePool(20);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		particleAirParticlesPrefab.CreatePool(10);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		particleBloodExplosionPrefab.CreatePool(10);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		particleBloodExplosionGhostPrefab.CreatePool(5);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		particleBloodHitPrefab.CreatePool(30);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		particleBloodHitMedPrefab.CreatePool(30);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		particleBloodHitLargePrefab.CreatePool(30);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		particleBloodHitYellowPrefab.CreatePool(30);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		particleBloodHitYellowMedPrefab.CreatePool(30);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		particleBloodHitYellowLargePrefab.CreatePool(30);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		particleBloodTrailPrefab.CreatePool(10);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		particleSlimeExplosionPrefab.CreatePool(5);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		// Even after a count of 1, the check compares the running total for the frame, not this
		// call's cost alone. It yields if earlier calls in the same frame have already used up the
		// allowance.
		particleOozeExplosionPrefab.CreatePool(1);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		particleWaterExplosionPrefab.CreatePool(5);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		particleBulletHitPrefab.CreatePool(30);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		particleBulletHitTranquilizerPrefab.CreatePool(10);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		particleBulletHitTaserPrefab.CreatePool(10);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		particleBulletHitShrinkRayPrefab.CreatePool(10);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		particleBulletHitFreezeRayPrefab.CreatePool(10);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		particleBulletHitLaserPrefab.CreatePool(10);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		particleBulletHitZombieSpitPrefab.CreatePool(10);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		particleBulletHitMindControlPrefab.CreatePool(10);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		particleBulletTrailPrefab.CreatePool(10);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		particleBulletTrailTranquilizerPrefab.CreatePool(10);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		particleBulletTrailTaserPrefab.CreatePool(10);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		particleBulletTrailShrinkRayPrefab.CreatePool(10);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		particleBulletTrailFreezeRayPrefab.CreatePool(10);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		particleBulletTrailLaserPrefab.CreatePool(10);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		particleBulletTrailZombieSpitPrefab.CreatePool(10);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		particleBulletTrailMindControlPrefab.CreatePool(10);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		particleBulletTrailGhostBlasterPrefab.CreatePool(5);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		particleBulletTrailClearPrefab.CreatePool(10);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		particleElectrocutionPrefab.CreatePool(10);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		particleExplosionPrefab.CreatePool(10);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		particleExplosionEMPPrefab.CreatePool(10);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		particleExplosionDizzyPrefab.CreatePool(10);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		particleExplosionWarpPrefab.CreatePool(10);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		particleExplosionPowerSapPrefab.CreatePool(5);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		particleExplosionStompPrefab.CreatePool(5);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		particleExplosionMindControlPrefab.CreatePool(10);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		particleFireBarrelPrefab.CreatePool(15);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		particleFirePrefab.CreatePool(30);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		particleFireExtinguisherPrefab.CreatePool(20);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		particleFlamethrowerPrefab.CreatePool(30);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		particleWaterSprayPrefab.CreatePool(30);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		particleLeafBlowerPrefab.CreatePool(30);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		particleResearchGunPrefab.CreatePool(30);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		particleGasPrefab.CreatePool(30);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		particleMeleeTrailPrefab.CreatePool(20);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		particleObjectDestroyedPrefab.CreatePool(20);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		particleSecurityCamBeamPrefab.CreatePool(30);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		// 48 breaks the run of 30s around it. Each count is an independent literal with no shared
		// constant, so editing one leaves the others untouched.
		particleSecurityCamBeam2Prefab.CreatePool(48);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		particleSecurityCamBeam3Prefab.CreatePool(30);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		particleSecurityCamBeam4Prefab.CreatePool(30);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		particleSecurityCamBeam5Prefab.CreatePool(30);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		particleSecurityCamBeam6Prefab.CreatePool(30);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		particleObjectDestroyedSmokePrefab.CreatePool(20);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		particleSmokePrefab.CreatePool(10);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		particleSmokePuffsPrefab.CreatePool(5);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		particleHackPrefab.CreatePool(5);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		particleHack2Prefab.CreatePool(5);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		particleSpawnPrefab.CreatePool(10);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		// This is the last call in the list, and its check still runs. If this frame is already
		// past 0.02 s, the coroutine waits one more frame before clearing creatingPools. The flag
		// can therefore stay true for a frame after every CreatePool call has returned.
		particleWallDestroyedPrefab.CreatePool(20);
		if(Time.realtimeSinceStartup - loopStart > maxChunkTime)
		{
			yield return null;
			loopStart = Time.realtimeSinceStartup;
		}
		// This line is reached only after every call above has returned. If any CreatePool call
		// throws, or the coroutine is ended by StopCoroutine or by disabling or destroying its
		// GameObject, the iterator stops without running this line. In that case creatingPools
		// stays true. Apart from whatever CreatePool changes, this flag is the only state the
		// method writes.
		creatingPools = false;
	}
}
