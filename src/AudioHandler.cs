/*
 * Maps sound names to AudioClips, turns each named request into a configured SoundHelper playing
 * at a world position, and drives gc.musicPlayer for level music. SetupDics must run before Play,
 * which looks clips up in audioClipDic, and before network calls, which send audioClipList indices
 * from FindClipNum. MusicLoad fills the session music dictionary and starts MusicLoad2, which
 * picks the clip that MusicPlay then starts. Play resolves per-name settings, forwards some sounds
 * to peers, applies per-frame and per-object repeat checks and calls PlayClipAt. Stop, Fade, Pause
 * and the volume methods walk gc.soundHelperList. AudioHandlerLateUpdate must run each frame to
 * clear the per-frame lists.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;

/// <summary>
/// A MonoBehaviour whose coroutines (file loading, music fades, the time-scale-zero cleanup) run on
/// its own GameObject. Disabling or destroying that object stops them part way. RealAwake keeps one
/// instance alive across scene loads, so the lists and dictionaries below are shared by everything
/// that reaches this component through the static audioHandler field.
/// </summary>
public class AudioHandler : MonoBehaviour
{
    /// <summary>
    /// Static handle to the surviving instance. RealAwake sets it on the first instance and
    /// destroys any later one, so it stays null until some instance's RealAwake has run.
    /// </summary>
    public static AudioHandler audioHandler;

    /// <summary>
    /// Read by almost every method, so it must be non-null before any of them is called. RealAwake
    /// assigns it from GameController.gameController.
    /// </summary>
    public GameController gc;

    /// <summary>
    /// Name-to-clip table that Play indexes with the resolved name (newClipName), not the requested
    /// one. Alias names such as "ExplodeBig" or "Jukebox" therefore need no entries of their own.
    /// SetupDics fills it once, either from audioClipRealList or asynchronously through LoadFile.
    /// </summary>
    public Dictionary<string, AudioClip> audioClipDic = new Dictionary<string, AudioClip>();

    /// <summary>
    /// Clips assigned in the inspector. SetupDics binds each index to a fixed name, so this list
    /// must hold at least 396 clips in exactly that order. With fewer, SetupDics throws
    /// ArgumentOutOfRangeException part way, and since loadedDics is already true the partial table
    /// is kept.
    /// </summary>
    public List<AudioClip> audioClipRealList = new List<AudioClip>();

    /// <summary>
    /// Inspector list of music clips that MusicLoad binds by index 0 to 23 to fixed track names.
    /// Reordering it changes which clip each level plays.
    /// </summary>
    public List<AudioClip> musicTrackRealList = new List<AudioClip>();

    /// <summary>
    /// Clip names in index order. The index is the clip number that FindClipNum sends in network
    /// calls and FindClipName turns back into a name, so every peer must build this list in the
    /// same order for a number to mean the same clip on each side.
    /// </summary>
    public List<string> audioClipList = new List<string>();

    /// <summary>
    /// Requested names that got through Play since the last AudioHandlerLateUpdate. Play drops a
    /// second request for the same name in that window unless its maxDistance differs from 25. It
    /// stores the requested name, so "Explode" and "ExplodeBig" count separately even though both
    /// play the Explosion clip.
    /// </summary>
    public List<string> soundList = new List<string>();

    /// <summary>
    /// After MusicLoad this is the same List object as gc.sessionDataBig.musicTracks, because
    /// assigning a list copies the reference and not the items. Names that LoadMusicFile adds here
    /// therefore appear in the session data too.
    /// </summary>
    public List<string> musicTracks = new List<string>();

    /// <summary>
    /// Holds one entry per Play that passed every check, so duplicates are normal. Stop, Fade and
    /// the bulk stops each remove one entry per stopped helper with List.Remove, so a name stays
    /// listed while this class has recorded more starts than removals. Play reads it for the
    /// delayBeforeOthersCanPlay check.
    /// </summary>
    public List<string> soundsPlaying = new List<string>();

    /// <summary>
    /// Filled alongside soundsPlaying. Stop and Fade remove a name here only when the helper had
    /// played under 0.1 seconds (currentTime &lt; 0.1), while StopObjectSounds, StopAllSounds and
    /// StopSoundsOnDeath remove it unconditionally.
    /// </summary>
    public List<string> soundsPlayingRecently = new List<string>();

    /// <summary>
    /// Names that Play refuses until the next AudioHandlerLateUpdate clears the list. Play matches
    /// them against the requested clipName before any per-name settings are resolved.
    /// </summary>
    public List<string> preventPlaying = new List<string>();

    /// <summary>
    /// Makes the body of SetupDics run once. It is set before the table is filled, so a throw
    /// during filling leaves it true and later calls do not retry.
    /// </summary>
    public bool loadedDics;

    /// <summary>
    /// Template passed to Spawn for every sound played. PlayClipAt and PlayFile then configure the
    /// returned SoundHelper's audioSource.
    /// </summary>
    public SoundHelper soundHelperPrefab;

    /// <summary>
    /// Taken from gc.soundHelpersNest in RealAwake when gc exists; otherwise it keeps whatever
    /// value it already had.
    /// </summary>
    public Transform soundHelpersNestTransform;

    public AudioMixer audioMixer;

    /// <summary>
    /// PlayClipAt routes sounds flagged twoDSound to this group with spatialBlend 0 and every other
    /// sound to threeDSounds with spatialBlend 1.
    /// </summary>
    public AudioMixerGroup twoDSounds;

    public AudioMixerGroup threeDSounds;

    public AudioMixerGroup explosions;

    /// <summary>
    /// Step counter for MusicFade2. It rises by 1 per faded frame, and the fade stops the music
    /// once it reaches 20. Only SetMusicVol resets it, so a second MusicFade without a SetMusicVol
    /// in between runs a single step and then stops the music.
    /// </summary>
    public float fadeOutMusic;

    public float fadeInMusic;

    /// <summary>
    /// Selects the clip source in SetupDics. False binds inspector clips by index; true loads .wav
    /// files from the folder above the game's data folder at runtime. Play also checks it and
    /// swallows exceptions from the lookup and playback when files were loaded.
    /// </summary>
    public bool readInFiles;

    public bool newTelvetro;

    /// <summary>
    /// Handle of the running MusicFade2, set by MusicFade and nulled when the fade loop ends. A
    /// non-null value means a fade-out is in progress and can be passed to StopCoroutine.
    /// </summary>
    public Coroutine musicFadeCoroutine;

    /// <summary>
    /// Handle of the running MusicFadeIn2, set by MusicFadeIn and nulled once the target volume is
    /// reached.
    /// </summary>
    public Coroutine musicFadeInCoroutine;

    /// <summary>
    /// Raised by PlayMust for exactly one synchronous Play call, so that call skips the loading and
    /// character-select gates. It is cleared right after, so no later Play sees it.
    /// </summary>
    private bool playMust;

    /// <summary>
    /// Singleton setup. The first instance claims audioHandler and is kept across scene loads; any
    /// other instance destroys its GameObject. Object.Destroy takes effect after the current frame,
    /// so the rest of this method still runs on a duplicate.
    /// </summary>
    public void RealAwake()
    {
        gc = GameController.gameController;
        if (audioHandler != this && audioHandler != null)
        {
            Object.Destroy(gameObject);
        }
        else
        {
            audioHandler = this;
            Object.DontDestroyOnLoad(gameObject);
        }

        // gc can be null if GameController.gameController was not yet set; the nest transform is
        // then left unchanged.
        if (gc != null)
        {
            soundHelpersNestTransform = gc.soundHelpersNest.transform;
        }
    }

    /// <summary>
    /// Builds the name-to-clip table once, then the index list derived from it. It must run before
    /// Play, which indexes audioClipDic directly, and before FindClipNum or FindClipName are used
    /// for network calls.
    /// </summary>
    public void SetupDics()
    {
        if (!loadedDics)
        {
            loadedDics = true;
            if (!readInFiles)
            {
                // Each name is bound to a fixed index of audioClipRealList. Inserting a clip in
                // the middle of the inspector list shifts every later name onto the wrong sound,
                // so a new sound needs its clip appended at the end and a matching line appended
                // here. Dictionary.Add throws on a repeated key, so each name may appear only
                // once.
                audioClipDic.Add("AddTrait", audioClipRealList[0]);
                audioClipDic.Add("AgentAlert", audioClipRealList[1]);
                audioClipDic.Add("AgentAnnoyed", audioClipRealList[2]);
                audioClipDic.Add("AgentArrest", audioClipRealList[3]);
                audioClipDic.Add("AgentDie", audioClipRealList[4]);
                audioClipDic.Add("AgentDie1", audioClipRealList[5]);
                audioClipDic.Add("AgentDie2", audioClipRealList[6]);
                audioClipDic.Add("AgentDie3", audioClipRealList[7]);
                audioClipDic.Add("AgentEnslave", audioClipRealList[8]);
                audioClipDic.Add("AgentFlee", audioClipRealList[9]);
                audioClipDic.Add("AgentGiant1", audioClipRealList[10]);
                audioClipDic.Add("AgentGiant2", audioClipRealList[11]);
                audioClipDic.Add("AgentGiant3", audioClipRealList[12]);
                audioClipDic.Add("AgentGib", audioClipRealList[13]);
                audioClipDic.Add("AgentInvestigate", audioClipRealList[14]);
                audioClipDic.Add("AgentInvestigate2", audioClipRealList[15]);
                audioClipDic.Add("AgentInvestigate3", audioClipRealList[16]);
                audioClipDic.Add("AgentJoin", audioClipRealList[17]);
                audioClipDic.Add("AgentJoin2", audioClipRealList[18]);
                audioClipDic.Add("AgentJoin3", audioClipRealList[19]);
                audioClipDic.Add("AgentJoke", audioClipRealList[20]);
                audioClipDic.Add("AgentKnockOut", audioClipRealList[21]);
                audioClipDic.Add("AgentKnockOut2", audioClipRealList[22]);
                audioClipDic.Add("AgentKnockOut3", audioClipRealList[23]);
                audioClipDic.Add("AgentLaugh", audioClipRealList[24]);
                audioClipDic.Add("AgentOK", audioClipRealList[25]);
                audioClipDic.Add("AgentOK2", audioClipRealList[26]);
                audioClipDic.Add("AgentRevive", audioClipRealList[27]);
                audioClipDic.Add("AgentReviveZombie", audioClipRealList[28]);
                audioClipDic.Add("AgentRuckus", audioClipRealList[29]);
                audioClipDic.Add("AgentRuckus2", audioClipRealList[30]);
                audioClipDic.Add("AgentRuckus3", audioClipRealList[31]);
                audioClipDic.Add("AgentShrink", audioClipRealList[32]);
                audioClipDic.Add("AgentTalk", audioClipRealList[33]);
                audioClipDic.Add("AgentTalk2", audioClipRealList[34]);
                audioClipDic.Add("AgentTalk3", audioClipRealList[35]);
                audioClipDic.Add("AgentTalk4", audioClipRealList[36]);
                audioClipDic.Add("AgentTalk5", audioClipRealList[37]);
                audioClipDic.Add("AmmoOut1", audioClipRealList[38]);
                audioClipDic.Add("AmmoOut2", audioClipRealList[39]);
                audioClipDic.Add("ArmedMine", audioClipRealList[40]);
                audioClipDic.Add("ArmorBreak", audioClipRealList[41]);
                audioClipDic.Add("BearTrapSnap", audioClipRealList[42]);
                audioClipDic.Add("BeginCombine", audioClipRealList[43]);
                audioClipDic.Add("BigUnlock", audioClipRealList[44]);
                audioClipDic.Add("BiteCannibal", audioClipRealList[45]);
                audioClipDic.Add("BiteCannibal2", audioClipRealList[46]);
                audioClipDic.Add("BiteCannibal3", audioClipRealList[47]);
                audioClipDic.Add("BloodSuck", audioClipRealList[48]);
                audioClipDic.Add("Boombox1", audioClipRealList[49]);
                audioClipDic.Add("Boombox2", audioClipRealList[50]);
                audioClipDic.Add("BulletHitAgent", audioClipRealList[51]);
                audioClipDic.Add("BulletHitIndestructibleObject", audioClipRealList[52]);
                audioClipDic.Add("BulletHitObject", audioClipRealList[53]);
                audioClipDic.Add("BulletHitWall", audioClipRealList[54]);
                audioClipDic.Add("BushDestroy", audioClipRealList[55]);
                audioClipDic.Add("BuyItem", audioClipRealList[56]);
                audioClipDic.Add("BuyUnlock", audioClipRealList[57]);
                audioClipDic.Add("CannibalFinish", audioClipRealList[58]);
                audioClipDic.Add("CantDo", audioClipRealList[59]);
                audioClipDic.Add("ChainsawSwing", audioClipRealList[60]);
                audioClipDic.Add("ChainsawSwing2", audioClipRealList[61]);
                audioClipDic.Add("ChargeIntoSolidWall", audioClipRealList[62]);
                audioClipDic.Add("ChargeLand", audioClipRealList[63]);
                audioClipDic.Add("ChargeLaunch", audioClipRealList[64]);
                audioClipDic.Add("ChargePrepare", audioClipRealList[65]);
                audioClipDic.Add("ChestOpen", audioClipRealList[66]);
                audioClipDic.Add("ChloroformAgent", audioClipRealList[67]);
                audioClipDic.Add("ChloroformAgent2", audioClipRealList[68]);
                audioClipDic.Add("ChooseDisaster", audioClipRealList[69]);
                audioClipDic.Add("ChooseReward", audioClipRealList[70]);
                audioClipDic.Add("ClickButton", audioClipRealList[71]);
                audioClipDic.Add("CloseMenu", audioClipRealList[72]);
                audioClipDic.Add("CombineItem", audioClipRealList[73]);
                audioClipDic.Add("ConveyorBelt", audioClipRealList[74]);
                audioClipDic.Add("Countdown", audioClipRealList[75]);
                audioClipDic.Add("CountdownEnd", audioClipRealList[76]);
                audioClipDic.Add("Depossess", audioClipRealList[77]);
                audioClipDic.Add("DialogueTextCrawl1", audioClipRealList[78]);
                audioClipDic.Add("DialogueTextCrawl2", audioClipRealList[79]);
                audioClipDic.Add("DialogueTextCrawl3", audioClipRealList[80]);
                audioClipDic.Add("DialogueTextCrawl4", audioClipRealList[81]);
                audioClipDic.Add("DialogueTextCrawl5", audioClipRealList[82]);
                audioClipDic.Add("DialogueTextCrawl6", audioClipRealList[83]);
                audioClipDic.Add("DialogueTextCrawl7", audioClipRealList[84]);
                audioClipDic.Add("DialogueTextCrawl8", audioClipRealList[85]);
                audioClipDic.Add("Dizzy", audioClipRealList[86]);
                audioClipDic.Add("DoorClose", audioClipRealList[87]);
                audioClipDic.Add("DoorCloseAI", audioClipRealList[88]);
                audioClipDic.Add("DoorKnock", audioClipRealList[89]);
                audioClipDic.Add("DoorOpen", audioClipRealList[90]);
                audioClipDic.Add("DoorOpenAI", audioClipRealList[91]);
                audioClipDic.Add("DropItem", audioClipRealList[92]);
                audioClipDic.Add("ElectroZap", audioClipRealList[93]);
                audioClipDic.Add("ElectroZap2", audioClipRealList[94]);
                audioClipDic.Add("EquipArmor", audioClipRealList[95]);
                audioClipDic.Add("EquipWeapon", audioClipRealList[96]);
                audioClipDic.Add("ExplodeDizzy", audioClipRealList[97]);
                audioClipDic.Add("ExplodeGiant", audioClipRealList[98]);
                audioClipDic.Add("ExplodeSlime", audioClipRealList[99]);
                audioClipDic.Add("ExplodeWater", audioClipRealList[100]);
                audioClipDic.Add("Explosion", audioClipRealList[101]);
                audioClipDic.Add("ExplosionEMP", audioClipRealList[102]);
                audioClipDic.Add("Fail", audioClipRealList[103]);
                audioClipDic.Add("FallInHole", audioClipRealList[104]);
                audioClipDic.Add("FireballHitAgent", audioClipRealList[105]);
                audioClipDic.Add("FireConstant", audioClipRealList[106]);
                audioClipDic.Add("FireExtinguisherEnd", audioClipRealList[107]);
                audioClipDic.Add("FireExtinguisherFire", audioClipRealList[108]);
                audioClipDic.Add("FireExtinguisherLoop", audioClipRealList[109]);
                audioClipDic.Add("FireHit", audioClipRealList[110]);
                audioClipDic.Add("FireHitShort", audioClipRealList[111]);
                audioClipDic.Add("FireHydrantBreak", audioClipRealList[112]);
                audioClipDic.Add("FirePersist", audioClipRealList[113]);
                audioClipDic.Add("FireSpewerFire", audioClipRealList[114]);
                audioClipDic.Add("FlamethrowerEnd", audioClipRealList[115]);
                audioClipDic.Add("FlamethrowerFire", audioClipRealList[116]);
                audioClipDic.Add("FlamethrowerFire-Old", audioClipRealList[117]);
                audioClipDic.Add("FlamethrowerLoop", audioClipRealList[118]);
                audioClipDic.Add("FlamingBarrelCrackle", audioClipRealList[119]);
                audioClipDic.Add("FloorTrap", audioClipRealList[120]);
                audioClipDic.Add("Freeze", audioClipRealList[121]);
                audioClipDic.Add("FreezeRayFire", audioClipRealList[122]);
                audioClipDic.Add("FreezeRayFireOld", audioClipRealList[123]);
                audioClipDic.Add("GasConstant", audioClipRealList[124]);
                audioClipDic.Add("GasSpawn", audioClipRealList[125]);
                audioClipDic.Add("GhostGibberEnd", audioClipRealList[126]);
                audioClipDic.Add("GhostGibberFire", audioClipRealList[127]);
                audioClipDic.Add("GhostGibberLoop", audioClipRealList[128]);
                audioClipDic.Add("GoInvisible", audioClipRealList[129]);
                audioClipDic.Add("Hack", audioClipRealList[130]);
                audioClipDic.Add("Hack2", audioClipRealList[131]);
                audioClipDic.Add("Heal", audioClipRealList[132]);
                audioClipDic.Add("Hide", audioClipRealList[133]);
                audioClipDic.Add("HideInterface", audioClipRealList[134]);
                audioClipDic.Add("HighVolume", audioClipRealList[135]);
                audioClipDic.Add("Hoist", audioClipRealList[136]);
                audioClipDic.Add("Hypnotize", audioClipRealList[137]);
                audioClipDic.Add("IceBreak", audioClipRealList[138]);
                audioClipDic.Add("ItemFallInHole", audioClipRealList[139]);
                audioClipDic.Add("ItemFallInHole2", audioClipRealList[140]);
                audioClipDic.Add("ItemFallInHoleSmall", audioClipRealList[141]);
                audioClipDic.Add("ItemHitItem", audioClipRealList[142]);
                audioClipDic.Add("Jump", audioClipRealList[143]);
                audioClipDic.Add("JumpIntoWater", audioClipRealList[144]);
                audioClipDic.Add("JumpIntoWater2", audioClipRealList[145]);
                audioClipDic.Add("JumpIntoWater3", audioClipRealList[146]);
                audioClipDic.Add("JumpOutWater", audioClipRealList[147]);
                audioClipDic.Add("KillerPlantBite", audioClipRealList[148]);
                audioClipDic.Add("KillerPlantSnap", audioClipRealList[149]);
                audioClipDic.Add("KillerPlantSnap2", audioClipRealList[150]);
                audioClipDic.Add("KillerPlantSnapOther", audioClipRealList[151]);
                audioClipDic.Add("LampDestroy", audioClipRealList[152]);
                audioClipDic.Add("Land", audioClipRealList[153]);
                audioClipDic.Add("LeafBlowerEnd", audioClipRealList[154]);
                audioClipDic.Add("LeafBlowerFire", audioClipRealList[155]);
                audioClipDic.Add("LeafBlowerLoop", audioClipRealList[156]);
                audioClipDic.Add("LevelUp", audioClipRealList[157]);
                audioClipDic.Add("LevelWarning", audioClipRealList[158]);
                audioClipDic.Add("LoseStatusEffect", audioClipRealList[159]);
                audioClipDic.Add("LungePrepare", audioClipRealList[160]);
                audioClipDic.Add("LungeSwing", audioClipRealList[161]);
                audioClipDic.Add("LungeSwing2", audioClipRealList[162]);
                audioClipDic.Add("MachineGunFire", audioClipRealList[163]);
                audioClipDic.Add("MeleeHitAgentCutLarge", audioClipRealList[164]);
                audioClipDic.Add("MeleeHitAgentCutSmall", audioClipRealList[165]);
                audioClipDic.Add("MeleeHitAgentCutSmall2", audioClipRealList[166]);
                audioClipDic.Add("MeleeHitAgentLarge", audioClipRealList[167]);
                audioClipDic.Add("MeleeHitAgentSmall", audioClipRealList[168]);
                audioClipDic.Add("MeleeHitAgentSmall2", audioClipRealList[169]);
                audioClipDic.Add("MeleeHitAgentSmall3", audioClipRealList[170]);
                audioClipDic.Add("MeleeHitMelee", audioClipRealList[171]);
                audioClipDic.Add("MeleeHitMelee2", audioClipRealList[172]);
                audioClipDic.Add("MeleeHitMelee2-Old", audioClipRealList[173]);
                audioClipDic.Add("MeleeHitMelee3", audioClipRealList[174]);
                audioClipDic.Add("MeleeHitMelee3-Old", audioClipRealList[175]);
                audioClipDic.Add("MeleeHitMelee4", audioClipRealList[176]);
                audioClipDic.Add("MeleeHitMelee5", audioClipRealList[177]);
                audioClipDic.Add("MeleeHitMeleeBlade", audioClipRealList[178]);
                audioClipDic.Add("MeleeHitMeleeBlade2", audioClipRealList[179]);
                audioClipDic.Add("MeleeHitMeleeBlade3", audioClipRealList[180]);
                audioClipDic.Add("MeleeHitMeleeBlade4", audioClipRealList[181]);
                audioClipDic.Add("MeleeWeaponBreak", audioClipRealList[182]);
                audioClipDic.Add("MenuMove", audioClipRealList[183]);
                audioClipDic.Add("MineCart", audioClipRealList[184]);
                audioClipDic.Add("ObjectDestroy", audioClipRealList[185]);
                audioClipDic.Add("OpenMenu", audioClipRealList[186]);
                audioClipDic.Add("OperateTrapDoor", audioClipRealList[187]);
                audioClipDic.Add("Operating", audioClipRealList[188]);
                audioClipDic.Add("OperatingArrest", audioClipRealList[189]);
                audioClipDic.Add("OperatingElectronicsSuccess", audioClipRealList[190]);
                audioClipDic.Add("Paralyzer", audioClipRealList[191]);
                audioClipDic.Add("PistolFire", audioClipRealList[192]);
                audioClipDic.Add("PlayerDeath", audioClipRealList[193]);
                audioClipDic.Add("PoisonDamage", audioClipRealList[194]);
                audioClipDic.Add("Poisoned", audioClipRealList[195]);
                audioClipDic.Add("PolluteWater", audioClipRealList[196]);
                audioClipDic.Add("Possess", audioClipRealList[197]);
                audioClipDic.Add("PourOil", audioClipRealList[198]);
                audioClipDic.Add("PourOil2", audioClipRealList[199]);
                audioClipDic.Add("PourOil3", audioClipRealList[200]);
                audioClipDic.Add("PourOil4", audioClipRealList[201]);
                audioClipDic.Add("PourOil5", audioClipRealList[202]);
                audioClipDic.Add("PushTrap", audioClipRealList[203]);
                audioClipDic.Add("PushTrapHit", audioClipRealList[204]);
                audioClipDic.Add("PushTrapHitWall", audioClipRealList[205]);
                audioClipDic.Add("PushTrapRetract", audioClipRealList[206]);
                audioClipDic.Add("QuestAccept", audioClipRealList[207]);
                audioClipDic.Add("QuestComplete", audioClipRealList[208]);
                audioClipDic.Add("QuestFail", audioClipRealList[209]);
                audioClipDic.Add("RadiationBlast", audioClipRealList[210]);
                audioClipDic.Add("RapOnWindow", audioClipRealList[211]);
                audioClipDic.Add("Recharge", audioClipRealList[212]);
                audioClipDic.Add("RobotDeath", audioClipRealList[213]);
                audioClipDic.Add("RobotWalk", audioClipRealList[214]);
                audioClipDic.Add("RobotWalk2", audioClipRealList[215]);
                audioClipDic.Add("RobotWalk3", audioClipRealList[216]);
                audioClipDic.Add("RobotWalk4", audioClipRealList[217]);
                audioClipDic.Add("RobotWalkLoop", audioClipRealList[218]);
                audioClipDic.Add("RocketLauncherFire", audioClipRealList[219]);
                audioClipDic.Add("RocketLauncherHitIndestructible", audioClipRealList[220]);
                audioClipDic.Add("SawBladeHit", audioClipRealList[221]);
                audioClipDic.Add("SawBladeHit2", audioClipRealList[222]);
                audioClipDic.Add("SawBladeRun", audioClipRealList[223]);
                audioClipDic.Add("SecurityCamSpot", audioClipRealList[224]);
                audioClipDic.Add("SecurityCamTurn", audioClipRealList[225]);
                audioClipDic.Add("SecurityShutdown", audioClipRealList[226]);
                audioClipDic.Add("SelectCharacter", audioClipRealList[227]);
                audioClipDic.Add("SelectCharacter2", audioClipRealList[228]);
                audioClipDic.Add("SelectCharacter3", audioClipRealList[229]);
                audioClipDic.Add("SelectCharacter4", audioClipRealList[230]);
                audioClipDic.Add("SelectItem", audioClipRealList[231]);
                audioClipDic.Add("ShotgunFire", audioClipRealList[232]);
                audioClipDic.Add("ShowInterface", audioClipRealList[233]);
                audioClipDic.Add("ShrinkRayFire", audioClipRealList[234]);
                audioClipDic.Add("SilencedBulletHitObject", audioClipRealList[235]);
                audioClipDic.Add("SilencedGun", audioClipRealList[236]);
                audioClipDic.Add("SilencedGun2", audioClipRealList[237]);
                audioClipDic.Add("SilencedGun3", audioClipRealList[238]);
                audioClipDic.Add("Singe", audioClipRealList[239]);
                audioClipDic.Add("Slip", audioClipRealList[240]);
                audioClipDic.Add("SlipLand", audioClipRealList[241]);
                audioClipDic.Add("SpitFireball", audioClipRealList[242]);
                audioClipDic.Add("SplitScreenSwitch", audioClipRealList[243]);
                audioClipDic.Add("SwingWeaponFist", audioClipRealList[244]);
                audioClipDic.Add("SwingWeaponLarge", audioClipRealList[245]);
                audioClipDic.Add("SwingWeaponSmall", audioClipRealList[246]);
                audioClipDic.Add("TakePicture", audioClipRealList[247]);
                audioClipDic.Add("TaserFire", audioClipRealList[248]);
                audioClipDic.Add("TaserFireFail", audioClipRealList[249]);
                audioClipDic.Add("TaserHitAgent", audioClipRealList[250]);
                audioClipDic.Add("Teleport", audioClipRealList[251]);
                audioClipDic.Add("ThrowItem", audioClipRealList[252]);
                audioClipDic.Add("Train", audioClipRealList[253]);
                audioClipDic.Add("TranquilizerFire", audioClipRealList[254]);
                audioClipDic.Add("TranquilizerHitAgent", audioClipRealList[255]);
                audioClipDic.Add("TrapDoorClose", audioClipRealList[256]);
                audioClipDic.Add("TreeDestroy", audioClipRealList[257]);
                audioClipDic.Add("TreeHit", audioClipRealList[258]);
                audioClipDic.Add("TreeHit2", audioClipRealList[259]);
                audioClipDic.Add("TripLaser", audioClipRealList[260]);
                audioClipDic.Add("TripLaser2", audioClipRealList[261]);
                audioClipDic.Add("UnHide", audioClipRealList[262]);
                audioClipDic.Add("UseBlindenizer", audioClipRealList[263]);
                audioClipDic.Add("UseCigaretteLighter", audioClipRealList[264]);
                audioClipDic.Add("UseCigarettes", audioClipRealList[265]);
                audioClipDic.Add("UseCocaine", audioClipRealList[266]);
                audioClipDic.Add("UseCologne", audioClipRealList[267]);
                audioClipDic.Add("UseDrink", audioClipRealList[268]);
                audioClipDic.Add("UseEarwarpWhistle", audioClipRealList[269]);
                audioClipDic.Add("UseFood", audioClipRealList[270]);
                audioClipDic.Add("UseItemTeleporter", audioClipRealList[271]);
                audioClipDic.Add("UseItemTeleporter2", audioClipRealList[272]);
                audioClipDic.Add("UseItemTeleporter3", audioClipRealList[273]);
                audioClipDic.Add("UseSyringe", audioClipRealList[274]);
                audioClipDic.Add("WallDestroy", audioClipRealList[275]);
                audioClipDic.Add("WaterBlastEnd", audioClipRealList[276]);
                audioClipDic.Add("WaterBlastFire", audioClipRealList[277]);
                audioClipDic.Add("WaterBlastLoop", audioClipRealList[278]);
                audioClipDic.Add("WaterFire", audioClipRealList[279]);
                audioClipDic.Add("WaterHit", audioClipRealList[280]);
                audioClipDic.Add("WaterPistolFire", audioClipRealList[281]);
                audioClipDic.Add("WerewolfSlash1", audioClipRealList[282]);
                audioClipDic.Add("WerewolfSlash1-Old", audioClipRealList[283]);
                audioClipDic.Add("WerewolfSlash2", audioClipRealList[284]);
                audioClipDic.Add("WerewolfSlash2-Old", audioClipRealList[285]);
                audioClipDic.Add("WerewolfTransform", audioClipRealList[286]);
                audioClipDic.Add("WerewolfTransformBack", audioClipRealList[287]);
                audioClipDic.Add("Whoosh2", audioClipRealList[288]);
                audioClipDic.Add("Win", audioClipRealList[289]);
                audioClipDic.Add("WindowDamage", audioClipRealList[290]);
                audioClipDic.Add("WithdrawalDamage", audioClipRealList[291]);
                audioClipDic.Add("WithdrawalStart", audioClipRealList[292]);
                audioClipDic.Add("ZombieSpitCharge", audioClipRealList[293]);
                audioClipDic.Add("ZombieSpitFire", audioClipRealList[294]);
                audioClipDic.Add("Intro_Hit", audioClipRealList[295]);
                audioClipDic.Add("Intro_Whoosh", audioClipRealList[296]);
                audioClipDic.Add("TitleScreenLogo", audioClipRealList[297]);
                audioClipDic.Add("ResearchGunFire", audioClipRealList[298]);
                audioClipDic.Add("ResearchGunLoop", audioClipRealList[299]);
                audioClipDic.Add("ResearchGunEnd", audioClipRealList[300]);
                audioClipDic.Add("InstallMalware", audioClipRealList[301]);
                audioClipDic.Add("AlarmButton", audioClipRealList[302]);
                audioClipDic.Add("CopBotDetect", audioClipRealList[303]);
                audioClipDic.Add("ToiletPurge", audioClipRealList[304]);
                audioClipDic.Add("UseNecronomicon", audioClipRealList[305]);
                audioClipDic.Add("Grill", audioClipRealList[306]);
                audioClipDic.Add("QuestCompleteBig", audioClipRealList[307]);
                audioClipDic.Add("ButlerBotClean", audioClipRealList[308]);
                audioClipDic.Add("StatusEffectShift", audioClipRealList[309]);
                audioClipDic.Add("WaterPistolHitAgent", audioClipRealList[310]);
                audioClipDic.Add("TakeMoney", audioClipRealList[311]);
                audioClipDic.Add("SatelliteAdjust", audioClipRealList[312]);
                audioClipDic.Add("SatelliteBroadcast", audioClipRealList[313]);
                audioClipDic.Add("LockdownWallUp", audioClipRealList[314]);
                audioClipDic.Add("LockdownWallDown", audioClipRealList[315]);
                audioClipDic.Add("SpinRecordSuccess", audioClipRealList[316]);
                audioClipDic.Add("SpinRecordFail", audioClipRealList[317]);
                audioClipDic.Add("ToiletTeleportIn", audioClipRealList[318]);
                audioClipDic.Add("ToiletTeleportOut", audioClipRealList[319]);
                audioClipDic.Add("ATMDeposit", audioClipRealList[320]);
                audioClipDic.Add("Rimshot", audioClipRealList[321]);
                audioClipDic.Add("SlideWhistle", audioClipRealList[322]);
                audioClipDic.Add("ManholeOpen", audioClipRealList[323]);
                audioClipDic.Add("GrillOperate", audioClipRealList[324]);
                audioClipDic.Add("LampPostAmbience", audioClipRealList[325]);
                audioClipDic.Add("ComputerAmbience", audioClipRealList[326]);
                audioClipDic.Add("GeneratorAmbience", audioClipRealList[327]);
                audioClipDic.Add("MakeOffering", audioClipRealList[328]);
                audioClipDic.Add("PowerBox", audioClipRealList[329]);
                audioClipDic.Add("GraveyardAmbience", audioClipRealList[330]);
                audioClipDic.Add("SpaAmbience", audioClipRealList[331]);
                audioClipDic.Add("CavernAmbience", audioClipRealList[332]);
                audioClipDic.Add("ParkAmbience", audioClipRealList[333]);
                audioClipDic.Add("MovieScreen", audioClipRealList[334]);
                audioClipDic.Add("AirFiltrationAmbience", audioClipRealList[335]);
                audioClipDic.Add("WallDestroyGlass", audioClipRealList[336]);
                audioClipDic.Add("WallDestroyGlass1", audioClipRealList[337]);
                audioClipDic.Add("WallDestroyGlass2", audioClipRealList[338]);
                audioClipDic.Add("WallDestroyGlass3", audioClipRealList[339]);
                audioClipDic.Add("SpitMeat", audioClipRealList[340]);
                audioClipDic.Add("CopBotCam", audioClipRealList[341]);
                audioClipDic.Add("GeneratorHiss", audioClipRealList[342]);
                audioClipDic.Add("Success", audioClipRealList[343]);
                audioClipDic.Add("ClubMusic", audioClipRealList[344]);
                audioClipDic.Add("ThrowMoneyInWell", audioClipRealList[345]);
                audioClipDic.Add("RefillWaterCannon", audioClipRealList[346]);
                audioClipDic.Add("WaterCannonEnd", audioClipRealList[347]);
                audioClipDic.Add("WaterCannonFire", audioClipRealList[348]);
                audioClipDic.Add("WaterCannonLoop", audioClipRealList[349]);
                audioClipDic.Add("MolotovCocktailBreak", audioClipRealList[350]);
                audioClipDic.Add("EscalatorAmbience", audioClipRealList[351]);
                audioClipDic.Add("CasinoAmbience", audioClipRealList[352]);
                audioClipDic.Add("FloorClear", audioClipRealList[353]);
                audioClipDic.Add("OverclockedGeneratorAmbience", audioClipRealList[354]);
                audioClipDic.Add("ObjectOnFire", audioClipRealList[355]);
                audioClipDic.Add("LevelIntro", audioClipRealList[356]);
                audioClipDic.Add("LaserAmbience", audioClipRealList[357]);
                audioClipDic.Add("TVAmbience", audioClipRealList[358]);
                audioClipDic.Add("SpeechEnding", audioClipRealList[359]);
                audioClipDic.Add("FireworksLoop", audioClipRealList[360]);
                audioClipDic.Add("FireworksFire1", audioClipRealList[361]);
                audioClipDic.Add("FireworksFire2", audioClipRealList[362]);
                audioClipDic.Add("FireworksFire3", audioClipRealList[363]);
                audioClipDic.Add("UseWalkieTalkie", audioClipRealList[364]);
                audioClipDic.Add("UseFireworks", audioClipRealList[365]);
                audioClipDic.Add("RevolverFire1", audioClipRealList[366]);
                audioClipDic.Add("RevolverFire2", audioClipRealList[367]);
                audioClipDic.Add("RevolverFire3", audioClipRealList[368]);
                audioClipDic.Add("UseBooUrn", audioClipRealList[369]);
                audioClipDic.Add("UseMemoryEraser", audioClipRealList[370]);
                audioClipDic.Add("ExplodeWarp", audioClipRealList[371]);
                audioClipDic.Add("ExplodeMonkeyBarrel", audioClipRealList[372]);
                audioClipDic.Add("UseExplosiveStimulator", audioClipRealList[373]);
                audioClipDic.Add("MindControlFire", audioClipRealList[374]);
                audioClipDic.Add("MindControlFire2", audioClipRealList[375]);
                audioClipDic.Add("MindControlFire3", audioClipRealList[376]);
                audioClipDic.Add("ExplodeMindControl", audioClipRealList[377]);
                audioClipDic.Add("ExplodeMindControl2", audioClipRealList[378]);
                audioClipDic.Add("ExplodeMindControl3", audioClipRealList[379]);
                audioClipDic.Add("EnterMech", audioClipRealList[380]);
                audioClipDic.Add("ExitMech", audioClipRealList[381]);
                audioClipDic.Add("UseDeliveryApp", audioClipRealList[382]);
                audioClipDic.Add("Stomp", audioClipRealList[383]);
                audioClipDic.Add("Stomp2", audioClipRealList[384]);
                audioClipDic.Add("Stomp3", audioClipRealList[385]);
                audioClipDic.Add("LaserGunFire", audioClipRealList[386]);
                audioClipDic.Add("LaserGunFire2", audioClipRealList[387]);
                audioClipDic.Add("LaserGunFire3", audioClipRealList[388]);
                audioClipDic.Add("MindControlSuccess", audioClipRealList[389]);
                audioClipDic.Add("MindControlSuccess2", audioClipRealList[390]);
                audioClipDic.Add("MindControlSuccess3", audioClipRealList[391]);
                audioClipDic.Add("DeliverPackage", audioClipRealList[392]);
                audioClipDic.Add("MindControlEnd", audioClipRealList[393]);
                audioClipDic.Add("AmmoOutLaserGun", audioClipRealList[394]);
                // The last index used is 395, which sets the 396-clip minimum for
                // audioClipRealList.
                audioClipDic.Add("LaserGunFireEmpty", audioClipRealList[395]);
            }
            else
            {
                // Each LoadFile coroutine runs synchronously only until it yields on its file
                // request, so none of these names is in audioClipDic when this method returns.
                // Entries appear over later frames in the order the loads finish, not in this call
                // order. A file that fails to load is skipped silently and its name never becomes
                // a key.
                StartCoroutine(LoadFile("Operating"));
                StartCoroutine(LoadFile("OperatingArrest"));
                StartCoroutine(LoadFile("OperatingElectronicsSuccess"));
                StartCoroutine(LoadFile("ShowInterface"));
                StartCoroutine(LoadFile("HideInterface"));
                StartCoroutine(LoadFile("ClickButton"));
                StartCoroutine(LoadFile("SelectItem"));
                StartCoroutine(LoadFile("BuyItem"));
                StartCoroutine(LoadFile("SellItem"));
                StartCoroutine(LoadFile("LevelUp"));
                StartCoroutine(LoadFile("AddTrait"));
                StartCoroutine(LoadFile("ThrowItem"));
                StartCoroutine(LoadFile("DropItem"));
                StartCoroutine(LoadFile("EquipWeapon"));
                StartCoroutine(LoadFile("EquipArmor"));
                StartCoroutine(LoadFile("CombineItem"));
                StartCoroutine(LoadFile("AgentDie"));
                StartCoroutine(LoadFile("AgentDie1"));
                StartCoroutine(LoadFile("AgentDie2"));
                StartCoroutine(LoadFile("AgentDie3"));
                StartCoroutine(LoadFile("PlayerDeath"));
                StartCoroutine(LoadFile("AgentGib"));
                StartCoroutine(LoadFile("ObjectDestroy"));
                StartCoroutine(LoadFile("DoorOpen"));
                StartCoroutine(LoadFile("DoorCloseAI"));
                StartCoroutine(LoadFile("DoorOpenAI"));
                StartCoroutine(LoadFile("DoorClose"));
                StartCoroutine(LoadFile("DoorKnock"));
                StartCoroutine(LoadFile("RapOnWindow"));
                StartCoroutine(LoadFile("Boombox1"));
                StartCoroutine(LoadFile("Boombox2"));
                StartCoroutine(LoadFile("Teleport"));
                StartCoroutine(LoadFile("WallDestroy"));
                StartCoroutine(LoadFile("WindowDamage"));
                StartCoroutine(LoadFile("Explosion"));
                StartCoroutine(LoadFile("RocketLauncherHitIndestructible"));
                StartCoroutine(LoadFile("SwingWeaponFist"));
                StartCoroutine(LoadFile("SwingWeaponSmall"));
                StartCoroutine(LoadFile("SwingWeaponLarge"));
                StartCoroutine(LoadFile("MeleeWeaponBreak"));
                StartCoroutine(LoadFile("ArmorBreak"));
                StartCoroutine(LoadFile("AmmoOut1"));
                StartCoroutine(LoadFile("AmmoOut2"));
                StartCoroutine(LoadFile("FlamethrowerFire"));
                StartCoroutine(LoadFile("FlamethrowerLoop"));
                StartCoroutine(LoadFile("FlamethrowerEnd"));
                StartCoroutine(LoadFile("FreezeRayFire"));
                StartCoroutine(LoadFile("ShrinkRayFire"));
                StartCoroutine(LoadFile("MachineGunFire"));
                StartCoroutine(LoadFile("PistolFire"));
                StartCoroutine(LoadFile("RocketLauncherFire"));
                StartCoroutine(LoadFile("ShotgunFire"));
                StartCoroutine(LoadFile("TranquilizerFire"));
                StartCoroutine(LoadFile("BulletHitAgent"));
                StartCoroutine(LoadFile("BulletHitIndestructibleObject"));
                StartCoroutine(LoadFile("BulletHitObject"));
                StartCoroutine(LoadFile("BulletHitWall"));
                StartCoroutine(LoadFile("MeleeHitMelee"));
                StartCoroutine(LoadFile("MeleeHitMelee2"));
                StartCoroutine(LoadFile("MeleeHitMelee3"));
                StartCoroutine(LoadFile("MeleeHitMelee4"));
                StartCoroutine(LoadFile("MeleeHitMelee5"));
                StartCoroutine(LoadFile("MeleeHitAgentSmall"));
                StartCoroutine(LoadFile("MeleeHitAgentSmall2"));
                StartCoroutine(LoadFile("MeleeHitAgentSmall3"));
                StartCoroutine(LoadFile("MeleeHitAgentLarge"));
                StartCoroutine(LoadFile("MeleeHitAgentCutSmall"));
                StartCoroutine(LoadFile("MeleeHitAgentCutLarge"));
                StartCoroutine(LoadFile("ChloroformAgent"));
                StartCoroutine(LoadFile("ChloroformAgent2"));
                StartCoroutine(LoadFile("TranquilizerHitAgent"));
                StartCoroutine(LoadFile("UseFood"));
                StartCoroutine(LoadFile("UseDrink"));
                StartCoroutine(LoadFile("UseSyringe"));
                StartCoroutine(LoadFile("QuestAccept"));
                StartCoroutine(LoadFile("QuestComplete"));
                StartCoroutine(LoadFile("QuestFail"));
                StartCoroutine(LoadFile("AgentTalk"));
                StartCoroutine(LoadFile("AgentTalk2"));
                StartCoroutine(LoadFile("AgentTalk3"));
                StartCoroutine(LoadFile("AgentTalk4"));
                StartCoroutine(LoadFile("AgentTalk5"));
                StartCoroutine(LoadFile("AgentAlert"));
                StartCoroutine(LoadFile("AgentAnnoyed"));
                StartCoroutine(LoadFile("AgentInvestigate"));
                StartCoroutine(LoadFile("AgentInvestigate2"));
                StartCoroutine(LoadFile("AgentInvestigate3"));
                StartCoroutine(LoadFile("AgentFlee"));
                StartCoroutine(LoadFile("AgentJoin"));
                StartCoroutine(LoadFile("AgentJoin2"));
                StartCoroutine(LoadFile("AgentJoin3"));
                StartCoroutine(LoadFile("AgentOK"));
                StartCoroutine(LoadFile("AgentOK2"));
                StartCoroutine(LoadFile("AgentRuckus"));
                StartCoroutine(LoadFile("AgentRuckus2"));
                StartCoroutine(LoadFile("AgentRuckus3"));
                StartCoroutine(LoadFile("AgentKnockOut"));
                StartCoroutine(LoadFile("AgentKnockOut2"));
                StartCoroutine(LoadFile("AgentKnockOut3"));
                StartCoroutine(LoadFile("AgentGiant1"));
                StartCoroutine(LoadFile("AgentGiant2"));
                StartCoroutine(LoadFile("AgentGiant3"));
                StartCoroutine(LoadFile("AgentShrink"));
                StartCoroutine(LoadFile("AgentJoke"));
                StartCoroutine(LoadFile("ChestOpen"));
                StartCoroutine(LoadFile("CantDo"));
                StartCoroutine(LoadFile("Fail"));
                StartCoroutine(LoadFile("Win"));
                StartCoroutine(LoadFile("BeginCombine"));
                StartCoroutine(LoadFile("Hypnotize"));
                StartCoroutine(LoadFile("OpenMenu"));
                StartCoroutine(LoadFile("CloseMenu"));
                StartCoroutine(LoadFile("MenuMove"));
                StartCoroutine(LoadFile("SplitScreenSwitch"));
                StartCoroutine(LoadFile("ItemHitItem"));
                StartCoroutine(LoadFile("GasSpawn"));
                StartCoroutine(LoadFile("RadiationBlast"));
                StartCoroutine(LoadFile("Freeze"));
                StartCoroutine(LoadFile("IceBreak"));
                StartCoroutine(LoadFile("LungePrepare"));
                StartCoroutine(LoadFile("LungeSwing"));
                StartCoroutine(LoadFile("LungeSwing2"));
                StartCoroutine(LoadFile("ChargePrepare"));
                StartCoroutine(LoadFile("ChargeIntoSolidWall"));
                StartCoroutine(LoadFile("GhostGibberFire"));
                StartCoroutine(LoadFile("GhostGibberLoop"));
                StartCoroutine(LoadFile("GhostGibberEnd"));
                StartCoroutine(LoadFile("GoInvisible"));
                StartCoroutine(LoadFile("LoseStatusEffect"));
                StartCoroutine(LoadFile("HighVolume"));
                StartCoroutine(LoadFile("Hack"));
                StartCoroutine(LoadFile("Hack2"));
                StartCoroutine(LoadFile("FloorTrap"));
                StartCoroutine(LoadFile("OperateTrapDoor"));
                StartCoroutine(LoadFile("TrapDoorClose"));
                StartCoroutine(LoadFile("FirePersist"));
                StartCoroutine(LoadFile("FireSpewerFire"));
                StartCoroutine(LoadFile("FireHit"));
                StartCoroutine(LoadFile("FireHitShort"));
                StartCoroutine(LoadFile("Singe"));
                StartCoroutine(LoadFile("SecurityCamSpot"));
                StartCoroutine(LoadFile("TripLaser"));
                StartCoroutine(LoadFile("TripLaser2"));
                StartCoroutine(LoadFile("SecurityShutdown"));
                StartCoroutine(LoadFile("FallInHole"));
                StartCoroutine(LoadFile("Slip"));
                StartCoroutine(LoadFile("SlipLand"));
                StartCoroutine(LoadFile("MeleeHitMeleeBlade"));
                StartCoroutine(LoadFile("MeleeHitMeleeBlade2"));
                StartCoroutine(LoadFile("MeleeHitMeleeBlade3"));
                StartCoroutine(LoadFile("MeleeHitMeleeBlade4"));
                StartCoroutine(LoadFile("BearTrapSnap"));
                StartCoroutine(LoadFile("AgentRevive"));
                StartCoroutine(LoadFile("AgentArrest"));
                StartCoroutine(LoadFile("Heal"));
                StartCoroutine(LoadFile("FireExtinguisherFire"));
                StartCoroutine(LoadFile("FireExtinguisherLoop"));
                StartCoroutine(LoadFile("FireExtinguisherEnd"));
                StartCoroutine(LoadFile("LeafBlowerFire"));
                StartCoroutine(LoadFile("LeafBlowerLoop"));
                StartCoroutine(LoadFile("LeafBlowerEnd"));
                StartCoroutine(LoadFile("WaterBlastFire"));
                StartCoroutine(LoadFile("WaterBlastLoop"));
                StartCoroutine(LoadFile("WaterBlastEnd"));
                StartCoroutine(LoadFile("ExplosionEMP"));
                StartCoroutine(LoadFile("WaterPistolFire"));
                StartCoroutine(LoadFile("WaterHit"));
                StartCoroutine(LoadFile("ChainsawSwing"));
                StartCoroutine(LoadFile("ChainsawSwing2"));
                StartCoroutine(LoadFile("Possess"));
                StartCoroutine(LoadFile("Depossess"));
                StartCoroutine(LoadFile("Hoist"));
                StartCoroutine(LoadFile("TakePicture"));
                StartCoroutine(LoadFile("DialogueTextCrawl1"));
                StartCoroutine(LoadFile("DialogueTextCrawl2"));
                StartCoroutine(LoadFile("DialogueTextCrawl3"));
                StartCoroutine(LoadFile("DialogueTextCrawl4"));
                StartCoroutine(LoadFile("DialogueTextCrawl5"));
                StartCoroutine(LoadFile("DialogueTextCrawl6"));
                StartCoroutine(LoadFile("DialogueTextCrawl7"));
                StartCoroutine(LoadFile("DialogueTextCrawl8"));
                StartCoroutine(LoadFile("BloodSuck"));
                StartCoroutine(LoadFile("LevelWarning"));
                StartCoroutine(LoadFile("Recharge"));
                StartCoroutine(LoadFile("ChargeLand"));
                StartCoroutine(LoadFile("ChargeLaunch"));
                StartCoroutine(LoadFile("AgentLaugh"));
                StartCoroutine(LoadFile("PushTrap"));
                StartCoroutine(LoadFile("PushTrapHit"));
                StartCoroutine(LoadFile("PushTrapHitWall"));
                StartCoroutine(LoadFile("PushTrapRetract"));
                StartCoroutine(LoadFile("Dizzy"));
                StartCoroutine(LoadFile("WerewolfSlash1"));
                StartCoroutine(LoadFile("WerewolfSlash2"));
                StartCoroutine(LoadFile("Intro_Whoosh"));
                StartCoroutine(LoadFile("TitleScreenLogo"));
                StartCoroutine(LoadFile("Intro_Hit"));
                StartCoroutine(LoadFile("BigUnlock"));
                StartCoroutine(LoadFile("BuyUnlock"));
                StartCoroutine(LoadFile("SelectCharacter"));
                StartCoroutine(LoadFile("SelectCharacter2"));
                StartCoroutine(LoadFile("SelectCharacter3"));
                StartCoroutine(LoadFile("SelectCharacter4"));
                StartCoroutine(LoadFile("UseCocaine"));
                StartCoroutine(LoadFile("ArmedMine"));
                StartCoroutine(LoadFile("ExplodeDizzy"));
                StartCoroutine(LoadFile("WerewolfTransform"));
                StartCoroutine(LoadFile("WerewolfTransformBack"));
                StartCoroutine(LoadFile("ElectroZap"));
                StartCoroutine(LoadFile("ElectroZap2"));
                StartCoroutine(LoadFile("PourOil"));
                StartCoroutine(LoadFile("PourOil2"));
                StartCoroutine(LoadFile("PourOil3"));
                StartCoroutine(LoadFile("PourOil4"));
                StartCoroutine(LoadFile("PourOil5"));
                StartCoroutine(LoadFile("ExplodeWater"));
                StartCoroutine(LoadFile("ExplodeSlime"));
                StartCoroutine(LoadFile("ExplodeGiant"));
                StartCoroutine(LoadFile("UseCigaretteLighter"));
                StartCoroutine(LoadFile("ItemFallInHole"));
                StartCoroutine(LoadFile("ItemFallInHole2"));
                StartCoroutine(LoadFile("ItemFallInHoleSmall"));
                StartCoroutine(LoadFile("FireHydrantBreak"));
                StartCoroutine(LoadFile("BushDestroy"));
                StartCoroutine(LoadFile("PolluteWater"));
                StartCoroutine(LoadFile("Hide"));
                StartCoroutine(LoadFile("UnHide"));
                StartCoroutine(LoadFile("BiteCannibal"));
                StartCoroutine(LoadFile("BiteCannibal2"));
                StartCoroutine(LoadFile("BiteCannibal3"));
                StartCoroutine(LoadFile("CannibalFinish"));
                StartCoroutine(LoadFile("JumpIntoWater"));
                StartCoroutine(LoadFile("JumpIntoWater2"));
                StartCoroutine(LoadFile("JumpIntoWater3"));
                StartCoroutine(LoadFile("JumpOutWater"));
                StartCoroutine(LoadFile("Jump"));
                StartCoroutine(LoadFile("Land"));
                StartCoroutine(LoadFile("SilencedGun"));
                StartCoroutine(LoadFile("SilencedGun2"));
                StartCoroutine(LoadFile("SilencedGun3"));
                StartCoroutine(LoadFile("AgentEnslave"));
                StartCoroutine(LoadFile("UseBlindenizer"));
                StartCoroutine(LoadFile("UseEarwarpWhistle"));
                StartCoroutine(LoadFile("Paralyzer"));
                StartCoroutine(LoadFile("SawBladeHit"));
                StartCoroutine(LoadFile("SawBladeHit2"));
                StartCoroutine(LoadFile("TaserFire"));
                StartCoroutine(LoadFile("TaserFireFail"));
                StartCoroutine(LoadFile("TaserHitAgent"));
                StartCoroutine(LoadFile("KillerPlantBite"));
                StartCoroutine(LoadFile("KillerPlantSnap"));
                StartCoroutine(LoadFile("KillerPlantSnap2"));
                StartCoroutine(LoadFile("KillerPlantSnapOther"));
                StartCoroutine(LoadFile("SpitFireball"));
                StartCoroutine(LoadFile("FireballHitAgent"));
                StartCoroutine(LoadFile("WaterFire"));
                StartCoroutine(LoadFile("WithdrawalStart"));
                StartCoroutine(LoadFile("MineCart"));
                StartCoroutine(LoadFile("SecurityCamTurn"));
                StartCoroutine(LoadFile("FlamingBarrelCrackle"));
                StartCoroutine(LoadFile("SawBladeRun"));
                StartCoroutine(LoadFile("GasConstant"));
                StartCoroutine(LoadFile("FireConstant"));
                StartCoroutine(LoadFile("RobotWalk"));
                StartCoroutine(LoadFile("Countdown"));
                StartCoroutine(LoadFile("CountdownEnd"));
                StartCoroutine(LoadFile("AgentReviveZombie"));
                StartCoroutine(LoadFile("ZombieSpitCharge"));
                StartCoroutine(LoadFile("ZombieSpitFire"));
                StartCoroutine(LoadFile("UseCigarettes"));
                StartCoroutine(LoadFile("UseItemTeleporter"));
                StartCoroutine(LoadFile("UseItemTeleporter2"));
                StartCoroutine(LoadFile("UseItemTeleporter3"));
                StartCoroutine(LoadFile("UseCologne"));
                StartCoroutine(LoadFile("WithdrawalDamage"));
                StartCoroutine(LoadFile("Poisoned"));
                StartCoroutine(LoadFile("PoisonDamage"));
                StartCoroutine(LoadFile("LampDestroy"));
                StartCoroutine(LoadFile("ChooseDisaster"));
                StartCoroutine(LoadFile("ChooseReward"));
                StartCoroutine(LoadFile("TreeDestroy"));
                StartCoroutine(LoadFile("RobotDeath"));
                StartCoroutine(LoadFile("ConveyorBelt"));
                StartCoroutine(LoadFile("SilencedBulletHitObject"));
                StartCoroutine(LoadFile("Train"));
                StartCoroutine(LoadFile("ResearchGunFire"));
                StartCoroutine(LoadFile("ResearchGunLoop"));
                StartCoroutine(LoadFile("ResearchGunEnd"));
                StartCoroutine(LoadFile("InstallMalware"));
                StartCoroutine(LoadFile("SpinRecordSuccess"));
                StartCoroutine(LoadFile("SpinRecordFail"));
                StartCoroutine(LoadFile("AlarmButton"));
                StartCoroutine(LoadFile("CopBotDetect"));
                StartCoroutine(LoadFile("ToiletTeleportIn"));
                StartCoroutine(LoadFile("ToiletTeleportOut"));
                StartCoroutine(LoadFile("ToiletPurge"));
                StartCoroutine(LoadFile("UseNecronomicon"));
                StartCoroutine(LoadFile("Grill"));
                StartCoroutine(LoadFile("QuestCompleteBig"));
                StartCoroutine(LoadFile("ButlerBotClean"));
                StartCoroutine(LoadFile("PowerBox"));
                StartCoroutine(LoadFile("StatusEffectShift"));
                StartCoroutine(LoadFile("WaterPistolHitAgent"));
                StartCoroutine(LoadFile("LockdownWallUp"));
                StartCoroutine(LoadFile("LockdownWallDown"));
                StartCoroutine(LoadFile("ClubMusic"));
                StartCoroutine(LoadFile("BadMusic1"));
                StartCoroutine(LoadFile("BadMusic2"));
                StartCoroutine(LoadFile("TakeMoney"));
                StartCoroutine(LoadFile("SatelliteAdjust"));
                StartCoroutine(LoadFile("SatelliteBroadcast"));
                StartCoroutine(LoadFile("MovieScreen"));
                StartCoroutine(LoadFile("Rimshot"));
                StartCoroutine(LoadFile("SlideWhistle"));
                StartCoroutine(LoadFile("ThrowMoneyInWell"));
                StartCoroutine(LoadFile("ATMDeposit"));
                StartCoroutine(LoadFile("Rimshot"));
                StartCoroutine(LoadFile("SlideWhistle"));
                StartCoroutine(LoadFile("ManholeOpen"));
                StartCoroutine(LoadFile("GrillOperate"));
                StartCoroutine(LoadFile("LampPostAmbience"));
                StartCoroutine(LoadFile("ComputerAmbience"));
                StartCoroutine(LoadFile("GeneratorAmbience"));
                StartCoroutine(LoadFile("MakeOffering"));
                StartCoroutine(LoadFile("GraveyardAmbience"));
                StartCoroutine(LoadFile("SpaAmbience"));
                StartCoroutine(LoadFile("CavernAmbience"));
                StartCoroutine(LoadFile("ParkAmbience"));
                StartCoroutine(LoadFile("MovieScreen"));
                StartCoroutine(LoadFile("AirFiltrationAmbience"));
                StartCoroutine(LoadFile("WallDestroyGlass"));
                StartCoroutine(LoadFile("WallDestroyGlass1"));
                StartCoroutine(LoadFile("WallDestroyGlass2"));
                StartCoroutine(LoadFile("WallDestroyGlass3"));
                StartCoroutine(LoadFile("SpitMeat"));
                StartCoroutine(LoadFile("CopBotCam"));
                StartCoroutine(LoadFile("GeneratorHiss"));
                StartCoroutine(LoadFile("Success"));
                StartCoroutine(LoadFile("ClubMusic"));
                StartCoroutine(LoadFile("RefillWaterCannon"));
                StartCoroutine(LoadFile("WaterCannonEnd"));
                StartCoroutine(LoadFile("WaterCannonFire"));
                StartCoroutine(LoadFile("WaterCannonLoop"));
                StartCoroutine(LoadFile("MolotovCocktailBreak"));
                StartCoroutine(LoadFile("EscalatorAmbience"));
                StartCoroutine(LoadFile("CasinoAmbience"));
                StartCoroutine(LoadFile("FloorClear"));
                StartCoroutine(LoadFile("OverclockedGeneratorAmbience"));
                StartCoroutine(LoadFile("ObjectOnFire"));
                StartCoroutine(LoadFile("LevelIntro"));
                StartCoroutine(LoadFile("LaserAmbience"));
                StartCoroutine(LoadFile("TVAmbience"));
                StartCoroutine(LoadFile("SpeechEnding"));
                StartCoroutine(LoadFile("FireworksLoop"));
                StartCoroutine(LoadFile("FireworksFire1"));
                StartCoroutine(LoadFile("FireworksFire2"));
                StartCoroutine(LoadFile("FireworksFire3"));
                StartCoroutine(LoadFile("UseWalkieTalkie"));
                StartCoroutine(LoadFile("UseFireworks"));
                StartCoroutine(LoadFile("RevolverFire1"));
                StartCoroutine(LoadFile("RevolverFire2"));
                StartCoroutine(LoadFile("RevolverFire3"));
                StartCoroutine(LoadFile("UseBooUrn"));
                StartCoroutine(LoadFile("UseMemoryEraser"));
                StartCoroutine(LoadFile("ExplodeWarp"));
                StartCoroutine(LoadFile("ExplodeMonkeyBarrel"));
                StartCoroutine(LoadFile("UseExplosiveStimulator"));
                StartCoroutine(LoadFile("MindControlFire"));
                StartCoroutine(LoadFile("MindControlFire2"));
                StartCoroutine(LoadFile("MindControlFire3"));
                StartCoroutine(LoadFile("ExplodeMindControl"));
                StartCoroutine(LoadFile("ExplodeMindControl2"));
                StartCoroutine(LoadFile("ExplodeMindControl3"));
                StartCoroutine(LoadFile("EnterMech"));
                StartCoroutine(LoadFile("ExitMech"));
                StartCoroutine(LoadFile("UseDeliveryApp"));
                StartCoroutine(LoadFile("Stomp"));
                StartCoroutine(LoadFile("Stomp2"));
                StartCoroutine(LoadFile("Stomp3"));
                StartCoroutine(LoadFile("LaserGunFire"));
                StartCoroutine(LoadFile("LaserGunFire2"));
                StartCoroutine(LoadFile("LaserGunFire3"));
                StartCoroutine(LoadFile("MindControlSuccess"));
                StartCoroutine(LoadFile("MindControlSuccess2"));
                StartCoroutine(LoadFile("MindControlSuccess3"));
                StartCoroutine(LoadFile("DeliverPackage"));
                StartCoroutine(LoadFile("MindControlEnd"));
                StartCoroutine(LoadFile("AmmoOutLaserGun"));
                StartCoroutine(LoadFile("LaserGunFireEmpty"));
            }

            // Copies the keys into audioClipList in the dictionary's enumeration order. In the
            // file-loading branch the dictionary is still empty at this point, so there the list
            // is filled only by LoadFile as each file arrives.
            foreach (KeyValuePair<string, AudioClip> item in audioClipDic)
            {
                audioClipList.Add(item.Key);
            }
        }
    }

    /// <summary>
    /// Fills gc.sessionDataBig.musicTrackDic only while it is empty and then starts MusicLoad2 to
    /// pick the track. The dictionary lives in session data, so later calls skip straight to
    /// MusicLoad2.
    /// </summary>
    public void MusicLoad()
    {
        musicTracks = gc.sessionDataBig.musicTracks;
        if (gc.sessionDataBig.musicTrackDic.Count == 0)
        {
            if (!readInFiles || readInFiles)
            {
                // Binds track names to musicTrackRealList indices 0 to 23. MusicLoad2 looks clips
                // up only by these names, so a renamed key must be renamed in its switches too.
                // With fewer than 24 inspector clips this throws ArgumentOutOfRangeException part
                // way and leaves a partial dictionary that the Count check will never refill.
                gc.sessionDataBig.musicTrackDic.Add("Level1_1", musicTrackRealList[0]);
                gc.sessionDataBig.musicTrackDic.Add("Level1_2", musicTrackRealList[1]);
                gc.sessionDataBig.musicTrackDic.Add("Level1_3", musicTrackRealList[2]);
                gc.sessionDataBig.musicTrackDic.Add("Level2_1", musicTrackRealList[3]);
                gc.sessionDataBig.musicTrackDic.Add("Level2_2", musicTrackRealList[4]);
                gc.sessionDataBig.musicTrackDic.Add("Level2_3", musicTrackRealList[5]);
                gc.sessionDataBig.musicTrackDic.Add("Level3_1", musicTrackRealList[6]);
                gc.sessionDataBig.musicTrackDic.Add("Level3_2", musicTrackRealList[7]);
                gc.sessionDataBig.musicTrackDic.Add("Level3_3", musicTrackRealList[8]);
                gc.sessionDataBig.musicTrackDic.Add("Intro_Loop", musicTrackRealList[9]);
                gc.sessionDataBig.musicTrackDic.Add("Track_A_Tutorial_Start", musicTrackRealList[10]);
                gc.sessionDataBig.musicTrackDic.Add("Home_Base_v2", musicTrackRealList[11]);
                gc.sessionDataBig.musicTrackDic.Add("Track_Hype_v4", musicTrackRealList[12]);
                gc.sessionDataBig.musicTrackDic.Add("Level4_1", musicTrackRealList[13]);
                gc.sessionDataBig.musicTrackDic.Add("Level4_2", musicTrackRealList[14]);
                gc.sessionDataBig.musicTrackDic.Add("Level4_3", musicTrackRealList[15]);
                gc.sessionDataBig.musicTrackDic.Add("Level5_1", musicTrackRealList[16]);
                gc.sessionDataBig.musicTrackDic.Add("Level5_2", musicTrackRealList[17]);
                gc.sessionDataBig.musicTrackDic.Add("Level5_3", musicTrackRealList[18]);
                gc.sessionDataBig.musicTrackDic.Add("Level6", musicTrackRealList[19]);
                gc.sessionDataBig.musicTrackDic.Add("Credits", musicTrackRealList[20]);
                gc.sessionDataBig.musicTrackDic.Add("SpeechMain", musicTrackRealList[21]);
                gc.sessionDataBig.musicTrackDic.Add("SpeechEnding", musicTrackRealList[22]);
                gc.sessionDataBig.musicTrackDic.Add("TitleScreen", musicTrackRealList[23]);
            }
            else
            {
                StartCoroutine(LoadMusicFile("Track1"));
                StartCoroutine(LoadMusicFile("Track2"));
                StartCoroutine(LoadMusicFile("Track3"));
                StartCoroutine(LoadMusicFile("Track4"));
                StartCoroutine(LoadMusicFile("Track5"));
                StartCoroutine(LoadMusicFile("Track6"));
                StartCoroutine(LoadMusicFile("Track7"));
                StartCoroutine(LoadMusicFile("Track8"));
                StartCoroutine(LoadMusicFile("Track9"));
                StartCoroutine(LoadMusicFile("Track10"));
            }

            // MusicLoad2 waits 0.1 seconds before choosing, so gc.musicPlayer.clip is unchanged
            // when MusicLoad returns. A MusicPlay call in the same frame would start the
            // previously assigned clip.
            StartCoroutine(MusicLoad2());
        }
        else
        {
            StartCoroutine(MusicLoad2());
        }
    }

    /// <summary>
    /// Computes a track selector from the game mode and level, maps it to a track name for the
    /// current mode and assigns gc.musicPlayer.clip. It does not start playback. A selector with no
    /// matching case leaves the previous clip in place.
    /// </summary>
    private IEnumerator MusicLoad2()
    {
        yield return new WaitForSeconds(0.1f);
        // Selector values: demoMusicTrack + 1 in demo mode, -10 for the tutorial, -9 for the home
        // base, otherwise the current level number. The negative values cannot collide with level
        // numbers in the switches below.
        int selectMusicTrack = 0;
        if (gc.demoMode)
        {
            selectMusicTrack = gc.sessionDataBig.demoMusicTrack + 1;
        }
        else if (gc.levelType == "Tutorial")
        {
            selectMusicTrack = -10;
        }
        else if (gc.levelType == "HomeBase")
        {
            selectMusicTrack = -9;
        }
        else
        {
            selectMusicTrack = gc.sessionDataBig.curLevel;
        }

        // oneTimeVersion replaces levels 2 and 3 with selectors 7 and 10. It tests curLevel
        // whatever branch ran above, so it also overrides demo, tutorial and home-base selectors
        // when curLevel is 2 or 3. Example: curLevel 2 in the normal table gives Level3_1 instead
        // of Level1_2; in a quick game, selector 7 gives Level4_1.
        if (gc.oneTimeVersion)
        {
            if (gc.sessionDataBig.curLevel == 2)
            {
                selectMusicTrack = 7;
            }
            else if (gc.sessionDataBig.curLevel == 3)
            {
                selectMusicTrack = 10;
            }
        }

        if (!readInFiles || readInFiles)
        {
            // Custom levels name their track directly; an empty, "None" or null name keeps the
            // current clip. A name that is not a dictionary key throws KeyNotFoundException, which
            // the catch below logs, again keeping the current clip.
            if (gc.customLevel)
            {
                try
                {
                    if (gc.loadLevel.customLevel.levelMusic != "" && gc.loadLevel.customLevel.levelMusic != "None" &&
                        gc.loadLevel.customLevel.levelMusic != null)
                    {
                        gc.musicPlayer.clip = gc.sessionDataBig.musicTrackDic[gc.loadLevel.customLevel.levelMusic];
                    }
                }
                catch
                {
                    Debug.LogError("Error loading custom level music");
                }
            }
            else if (gc.demoMode)
            {
                // Without demoAllMusic, MusicPlay2 wraps the counter above 5, so selectors run 1
                // to 6: the hype track first, then the third track of each of worlds 1 to 5 in
                // turn.
                if (!gc.sessionDataBig.demoAllMusic)
                {
                    switch (selectMusicTrack)
                    {
                        case 1:
                            gc.musicPlayer.clip = gc.sessionDataBig.musicTrackDic["Track_Hype_v4"];
                            break;
                        case 2:
                            gc.musicPlayer.clip = gc.sessionDataBig.musicTrackDic["Level1_3"];
                            break;
                        case 3:
                            gc.musicPlayer.clip = gc.sessionDataBig.musicTrackDic["Level2_3"];
                            break;
                        case 4:
                            gc.musicPlayer.clip = gc.sessionDataBig.musicTrackDic["Level3_3"];
                            break;
                        case 5:
                            gc.musicPlayer.clip = gc.sessionDataBig.musicTrackDic["Level4_3"];
                            break;
                        case 6:
                            gc.musicPlayer.clip = gc.sessionDataBig.musicTrackDic["Level5_3"];
                            break;
                    }
                }
                else
                {
                    // With demoAllMusic, MusicPlay2 wraps the counter above 15, so selectors run 1
                    // to 16 and walk every level track in order from Level1_1 to Level6.
                    switch (selectMusicTrack)
                    {
                        case 1:
                            gc.musicPlayer.clip = gc.sessionDataBig.musicTrackDic["Level1_1"];
                            break;
                        case 2:
                            gc.musicPlayer.clip = gc.sessionDataBig.musicTrackDic["Level1_2"];
                            break;
                        case 3:
                            gc.musicPlayer.clip = gc.sessionDataBig.musicTrackDic["Level1_3"];
                            break;
                        case 4:
                            gc.musicPlayer.clip = gc.sessionDataBig.musicTrackDic["Level2_1"];
                            break;
                        case 5:
                            gc.musicPlayer.clip = gc.sessionDataBig.musicTrackDic["Level2_2"];
                            break;
                        case 6:
                            gc.musicPlayer.clip = gc.sessionDataBig.musicTrackDic["Level2_3"];
                            break;
                        case 7:
                            gc.musicPlayer.clip = gc.sessionDataBig.musicTrackDic["Level3_1"];
                            break;
                        case 8:
                            gc.musicPlayer.clip = gc.sessionDataBig.musicTrackDic["Level3_2"];
                            break;
                        case 9:
                            gc.musicPlayer.clip = gc.sessionDataBig.musicTrackDic["Level3_3"];
                            break;
                        case 10:
                            gc.musicPlayer.clip = gc.sessionDataBig.musicTrackDic["Level4_1"];
                            break;
                        case 11:
                            gc.musicPlayer.clip = gc.sessionDataBig.musicTrackDic["Level4_2"];
                            break;
                        case 12:
                            gc.musicPlayer.clip = gc.sessionDataBig.musicTrackDic["Level4_3"];
                            break;
                        case 13:
                            gc.musicPlayer.clip = gc.sessionDataBig.musicTrackDic["Level5_1"];
                            break;
                        case 14:
                            gc.musicPlayer.clip = gc.sessionDataBig.musicTrackDic["Level5_2"];
                            break;
                        case 15:
                            gc.musicPlayer.clip = gc.sessionDataBig.musicTrackDic["Level5_3"];
                            break;
                        case 16:
                            gc.musicPlayer.clip = gc.sessionDataBig.musicTrackDic["Level6"];
                            break;
                        case 17:
                            gc.musicPlayer.clip = gc.sessionDataBig.musicTrackDic["Track_Hype_v4"];
                            break;
                    }
                }
            }
            else if (gc.challenges.Contains("QuickGame"))
            {
                // Quick games have 11 levels. Odd selectors take a world's first track (1 to
                // Level1_1, 3 to Level2_1, up to 9 to Level5_1), and 11 gives Level6. Even
                // selectors take the world's third track when DoesNextLevelHaveFeeling(true) is
                // true and its second track otherwise. Example: selector 4 gives Level2_3 or
                // Level2_2.
                switch (selectMusicTrack)
                {
                    case -10:
                        gc.musicPlayer.clip = gc.sessionDataBig.musicTrackDic["Intro_Loop"];
                        break;
                    case -9:
                        gc.musicPlayer.clip = gc.sessionDataBig.musicTrackDic["Home_Base_v2"];
                        break;
                    case 1:
                        gc.musicPlayer.clip = gc.sessionDataBig.musicTrackDic["Level1_1"];
                        break;
                    case 2:
                        if (gc.levelFeelingsScript.DoesNextLevelHaveFeeling(true))
                        {
                            gc.musicPlayer.clip = gc.sessionDataBig.musicTrackDic["Level1_3"];
                        }
                        else
                        {
                            gc.musicPlayer.clip = gc.sessionDataBig.musicTrackDic["Level1_2"];
                        }

                        break;
                    case 3:
                        gc.musicPlayer.clip = gc.sessionDataBig.musicTrackDic["Level2_1"];
                        break;
                    case 4:
                        if (gc.levelFeelingsScript.DoesNextLevelHaveFeeling(true))
                        {
                            gc.musicPlayer.clip = gc.sessionDataBig.musicTrackDic["Level2_3"];
                        }
                        else
                        {
                            gc.musicPlayer.clip = gc.sessionDataBig.musicTrackDic["Level2_2"];
                        }

                        break;
                    case 5:
                        gc.musicPlayer.clip = gc.sessionDataBig.musicTrackDic["Level3_1"];
                        break;
                    case 6:
                        if (gc.levelFeelingsScript.DoesNextLevelHaveFeeling(true))
                        {
                            gc.musicPlayer.clip = gc.sessionDataBig.musicTrackDic["Level3_3"];
                        }
                        else
                        {
                            gc.musicPlayer.clip = gc.sessionDataBig.musicTrackDic["Level3_2"];
                        }

                        break;
                    case 7:
                        gc.musicPlayer.clip = gc.sessionDataBig.musicTrackDic["Level4_1"];
                        break;
                    case 8:
                        if (gc.levelFeelingsScript.DoesNextLevelHaveFeeling(true))
                        {
                            gc.musicPlayer.clip = gc.sessionDataBig.musicTrackDic["Level4_3"];
                        }
                        else
                        {
                            gc.musicPlayer.clip = gc.sessionDataBig.musicTrackDic["Level4_2"];
                        }

                        break;
                    case 9:
                        gc.musicPlayer.clip = gc.sessionDataBig.musicTrackDic["Level5_1"];
                        break;
                    case 10:
                        if (gc.levelFeelingsScript.DoesNextLevelHaveFeeling(true))
                        {
                            gc.musicPlayer.clip = gc.sessionDataBig.musicTrackDic["Level5_3"];
                        }
                        else
                        {
                            gc.musicPlayer.clip = gc.sessionDataBig.musicTrackDic["Level5_2"];
                        }

                        break;
                    case 11:
                        gc.musicPlayer.clip = gc.sessionDataBig.musicTrackDic["Level6"];
                        break;
                }
            }
            else
            {
                // Full runs have 16 levels, three per world. Selector n maps to
                // Level{(n-1)/3+1}_{(n-1)%3+1} with integer division, and 16 maps to Level6.
                // Example: n = 8 gives 7/3+1 = 3 and 7%3+1 = 2, so Level3_2.
                switch (selectMusicTrack)
                {
                    case -10:
                        gc.musicPlayer.clip = gc.sessionDataBig.musicTrackDic["Intro_Loop"];
                        break;
                    case -9:
                        gc.musicPlayer.clip = gc.sessionDataBig.musicTrackDic["Home_Base_v2"];
                        break;
                    case 1:
                        gc.musicPlayer.clip = gc.sessionDataBig.musicTrackDic["Level1_1"];
                        break;
                    case 2:
                        gc.musicPlayer.clip = gc.sessionDataBig.musicTrackDic["Level1_2"];
                        break;
                    case 3:
                        gc.musicPlayer.clip = gc.sessionDataBig.musicTrackDic["Level1_3"];
                        break;
                    case 4:
                        gc.musicPlayer.clip = gc.sessionDataBig.musicTrackDic["Level2_1"];
                        break;
                    case 5:
                        gc.musicPlayer.clip = gc.sessionDataBig.musicTrackDic["Level2_2"];
                        break;
                    case 6:
                        gc.musicPlayer.clip = gc.sessionDataBig.musicTrackDic["Level2_3"];
                        break;
                    case 7:
                        gc.musicPlayer.clip = gc.sessionDataBig.musicTrackDic["Level3_1"];
                        break;
                    case 8:
                        gc.musicPlayer.clip = gc.sessionDataBig.musicTrackDic["Level3_2"];
                        break;
                    case 9:
                        gc.musicPlayer.clip = gc.sessionDataBig.musicTrackDic["Level3_3"];
                        break;
                    case 10:
                        gc.musicPlayer.clip = gc.sessionDataBig.musicTrackDic["Level4_1"];
                        break;
                    case 11:
                        gc.musicPlayer.clip = gc.sessionDataBig.musicTrackDic["Level4_2"];
                        break;
                    case 12:
                        gc.musicPlayer.clip = gc.sessionDataBig.musicTrackDic["Level4_3"];
                        break;
                    case 13:
                        gc.musicPlayer.clip = gc.sessionDataBig.musicTrackDic["Level5_1"];
                        break;
                    case 14:
                        gc.musicPlayer.clip = gc.sessionDataBig.musicTrackDic["Level5_2"];
                        break;
                    case 15:
                        gc.musicPlayer.clip = gc.sessionDataBig.musicTrackDic["Level5_3"];
                        break;
                    case 16:
                        gc.musicPlayer.clip = gc.sessionDataBig.musicTrackDic["Level6"];
                        break;
                }
            }
        }
        else if (gc.sessionDataBig.musicTrackDic.Count > 0)
        {
            gc.musicPlayer.clip = gc.sessionDataBig.musicTrackDic[musicTracks[0]];
            musicTracks.RemoveAt(0);
            gc.sessionDataBig.musicTracks = musicTracks;
        }
    }

    /// <summary>
    /// Starts playback only when gc.musicOn is set. The clip must already be chosen, since
    /// MusicLoad2 applies its choice after a delay.
    /// </summary>
    public void MusicPlay()
    {
        if (gc.musicOn)
        {
            StartCoroutine(MusicPlay2());
        }
    }

    /// <summary>
    /// Plays gc.musicPlayer looped from the start, pauses it at once if the window is out of focus,
    /// then applies the slider volume. There is no wait before the final yield break, so the whole
    /// body runs inside the StartCoroutine call.
    /// </summary>
    private IEnumerator MusicPlay2()
    {
        gc.musicPlayer.loop = true;
        gc.musicPlayer.Play();

        // The track is started before the focus check, so when out of focus it sits paused at its
        // start position until something unpauses it.
        if (gc.outOfFocus)
        {
            gc.musicPlayer.Pause();
        }

        SetMusicVol();

        // In demo mode the counter advances after each start and wraps to 0 once it exceeds
        // maxLevel. MusicLoad2 adds 1 to it, so the next level uses the next selector. Example:
        // with maxLevel 5, a counter of 5 becomes 6, wraps to 0, and the next selector is 1.
        if (gc.demoMode)
        {
            gc.sessionDataBig.demoMusicTrack++;
            int maxLevel = 5;
            if (gc.sessionDataBig.demoAllMusic)
            {
                maxLevel = 15;
            }

            if (gc.sessionDataBig.demoMusicTrack > maxLevel)
            {
                gc.sessionDataBig.demoMusicTrack = 0;
            }
        }

        yield break;
    }

    /// <summary>
    /// Stops at once with no fade, and only when music is enabled.
    /// </summary>
    public void MusicStop()
    {
        if (gc.musicOn)
        {
            gc.musicPlayer.Stop();
        }
    }

    /// <summary>
    /// Starts MusicFade2 when music is on and keeps its handle, so a fade in progress can be
    /// detected or stopped by the caller.
    /// </summary>
    public void MusicFade()
    {
        if (gc.musicOn)
        {
            musicFadeCoroutine = StartCoroutine(MusicFade2());
        }
    }

    /// <summary>
    /// Each frame lowers the volume by 0.07 times the linear slider fraction (0.8 in debug mode)
    /// and counts one step; on step 20 it stops the music. Example at musicVolume 100: SetMusicVol
    /// set 1.0 and each step removes 0.07, so silence comes near step 15 and Stop at step 20. At
    /// musicVolume 50 the volume starts at 0.25 with steps of 0.035, silent by step 8.
    /// </summary>
    public IEnumerator MusicFade2()
    {
        do
        {
            float volWithSlider = 1f;
            if (gc.debugMode)
            {
                volWithSlider *= 0.8f;
            }
            else
            {
                volWithSlider *= gc.musicVolume / 100f;
            }

            gc.musicPlayer.volume -= volWithSlider * 0.07f;
            fadeOutMusic += 1;

            if (fadeOutMusic >= 20)
            {
                gc.musicPlayer.Stop();
            }

            // One step per rendered frame, so the fade's length in seconds depends on the frame
            // rate.
            yield return null;
        } while (fadeOutMusic < 20);

        // Cleared only when the loop finishes; a StopCoroutine from outside leaves the old handle
        // here.
        musicFadeCoroutine = null;
    }

    public void MusicFadeIn()
    {
        if (gc.musicOn)
        {
            musicFadeInCoroutine = StartCoroutine(MusicFadeIn2());
        }
    }

    /// <summary>
    /// Takes the current volume as the target (0.8 in debug mode), drops to silence, then adds 0.01
    /// times the slider fraction each frame until the target is reached, snapping to it exactly
    /// afterwards. Example at musicVolume 50 after SetMusicVol: target 0.25, step 0.005, about 50
    /// frames; at 100, target 1.0 takes 100 frames. A target of 0 ends after one frame.
    /// </summary>
    public IEnumerator MusicFadeIn2()
    {
        float myVol = gc.musicPlayer.volume;
        gc.musicPlayer.volume = 0f;
        if (gc.debugMode)
        {
            myVol = 0.8f;
        }

        do
        {
            float volWithSlider = 1f;
            if (gc.debugMode)
            {
                volWithSlider *= 0.8f;
            }
            else
            {
                volWithSlider *= gc.musicVolume / 100f;
            }

            gc.musicPlayer.volume += volWithSlider * 0.01f;
            yield return null;
        } while (gc.musicPlayer.volume < myVol);

        // The final step can overshoot the target, so the volume is set back to it exactly.
        gc.musicPlayer.volume = myVol;
        musicFadeInCoroutine = null;
    }

    /// <summary>
    /// Sets the music volume to the square of the slider fraction (0.7 before squaring in debug
    /// mode), so low settings are quieter than a linear mapping: musicVolume 50 gives 0.25 and 80
    /// gives 0.64. It also resets both fade counters, which lets the next MusicFade run its full 20
    /// steps.
    /// </summary>
    public void SetMusicVol()
    {
        float volWithSlider = 1f;
        if (gc.debugMode)
        {
            volWithSlider *= 0.7f;
        }
        else
        {
            volWithSlider *= gc.musicVolume / 100f;
        }

        volWithSlider = Mathf.Pow(volWithSlider, 2f);
        gc.musicPlayer.volume = volWithSlider;

        fadeOutMusic = 0f;
        fadeInMusic = 0f;
    }

    /// <summary>
    /// True when any live helper for this object carries the requested name. Helpers store the name
    /// passed to Play rather than the resolved variant, so IsPlaying(obj, "JumpIntoWater") matches
    /// whichever of the three water clips was chosen. A null object matches helpers whose
    /// playfieldObject is null.
    /// </summary>
    public bool IsPlaying(PlayfieldObject playfieldObject, string clipName)
    {
        List<SoundHelper> soundHelperList = gc.soundHelperList;
        for (int i = 0; i < soundHelperList.Count; i++)
        {
            if (soundHelperList[i].clipName == clipName && soundHelperList[i].playfieldObject == playfieldObject)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Same match as IsPlaying, with the extra condition that the helper's clipTicks is still 0.
    /// </summary>
    public bool JustStartedPlaying(PlayfieldObject playfieldObject, string clipName)
    {
        List<SoundHelper> soundHelperList = gc.soundHelperList;
        for (int i = 0; i < soundHelperList.Count; i++)
        {
            if (soundHelperList[i].clipName == clipName && soundHelperList[i].playfieldObject == playfieldObject &&
                soundHelperList[i].clipTicks == 0)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Subtracts (frames + 1) frame durations from every positive playOnEndTime, the value
    /// PlayClipAt sets to clipLength minus one frame when a follow-up sound is named. Example:
    /// frames 3 at deltaTime 0.016 subtracts 0.064 seconds. Only positive values change, and a
    /// result may go below 0.
    /// </summary>
    public void AccountForFreezeFrames(int frames)
    {
        for (int i = 0; i < gc.soundHelperList.Count; i++)
        {
            if (gc.soundHelperList[i].playOnEndTime > 0f)
            {
                gc.soundHelperList[i].playOnEndTime -= (frames + 1) * Time.deltaTime;
            }
        }
    }

    /// <summary>
    /// Stops the sound here and tells the other peers. The server broadcasts with an Rpc and a
    /// client asks the server with a Cmd, both carrying the object's network id and FindClipNum of
    /// the name. Names missing from audioClipList, such as the alias "ExplodeBig", are sent as clip
    /// 0. The local Stop runs in every mode.
    /// </summary>
    public void StopOnClients(PlayfieldObject playfieldObject, string clipName)
    {
        if (gc.multiplayerMode)
        {
            if (gc.serverPlayer)
            {
                gc.playerAgent.objectMultPlayfield.CallRpcStopAudio(playfieldObject.objectNetID,
                    FindClipNum(clipName));
            }
            else
            {
                gc.playerAgent.objectMultPlayfield.CallCmdStopAudio(playfieldObject.objectNetID,
                    FindClipNum(clipName));
            }
        }

        Stop(playfieldObject, clipName);
    }

    /// <summary>
    /// Ends every helper on this object whose requested name matches. Walking from the end keeps
    /// entries still to be visited at the same indices if recycling removes a helper from
    /// gc.soundHelperList during the loop.
    /// </summary>
    public void Stop(PlayfieldObject playfieldObject, string clipName)
    {
        List<SoundHelper> soundHelperList = gc.soundHelperList;
        for (int i = soundHelperList.Count - 1; i >= 0; i--)
        {
            SoundHelper soundHelper = soundHelperList[i];
            if (soundHelper.clipName != clipName || soundHelper.playfieldObject != playfieldObject)
            {
                continue;
            }

            // Every stop path in this class sets clipLength to -1 before recycling.
            soundHelper.clipLength = -1f;
            // List.Remove drops only the first matching entry, so two helpers with one name remove
            // two entries.
            soundsPlaying.Remove(clipName);
            if (soundHelper.currentTime < 0.1f)
            {
                soundsPlayingRecently.Remove(clipName);
            }

            // A loop that names a follow-up plays it when stopped, but only if the loop was not
            // fading (fadeOut < 0). Example: stopping FlamethrowerLoop plays FlamethrowerEnd on
            // the same object. That nested Play passes through all of Play's checks, including the
            // once-per-frame limit.
            if (soundHelper.playOnStop != "" && soundHelper.fadeOut < 0f)
            {
                Play(playfieldObject, soundHelper.playOnStop);
            }

            if (!soundHelper.destroying)
            {
                // Helpers whose destroying flag is set are not recycled again; every stop path in
                // this class makes the same test.
                soundHelper.go.Recycle();
            }
        }
    }

    /// <summary>
    /// Stops every helper belonging to the object whatever its name, with the same follow-up rule
    /// as Stop. Unlike Stop, it always removes the name from soundsPlayingRecently.
    /// </summary>
    public void StopObjectSounds(PlayfieldObject playfieldObject)
    {
        List<SoundHelper> soundHelperList = gc.soundHelperList;
        for (int i = soundHelperList.Count - 1; i >= 0; i--)
        {
            SoundHelper soundHelper = soundHelperList[i];
            if (soundHelper.playfieldObject != playfieldObject)
            {
                continue;
            }

            soundHelper.clipLength = -1f;
            soundsPlaying.Remove(soundHelper.clipName);
            soundsPlayingRecently.Remove(soundHelper.clipName);
            if (soundHelper.playOnStop != "" && soundHelper.fadeOut < 0f)
            {
                Play(playfieldObject, soundHelper.playOnStop);
            }

            if (!soundHelper.destroying)
            {
                soundHelper.go.Recycle();
            }
        }
    }

    /// <summary>
    /// Network counterpart of Fade, built like StopOnClients: an Rpc from the server, a Cmd from a
    /// client, then the local Fade.
    /// </summary>
    public void FadeOnClients(PlayfieldObject playfieldObject, string clipName)
    {
        if (gc.multiplayerMode)
        {
            if (gc.serverPlayer)
            {
                gc.playerAgent.objectMultPlayfield.CallRpcFadeAudio(playfieldObject.objectNetID,
                    FindClipNum(clipName));
            }
            else
            {
                gc.playerAgent.objectMultPlayfield.CallCmdFadeAudio(playfieldObject.objectNetID,
                    FindClipNum(clipName));
            }
        }

        Fade(playfieldObject, clipName);
    }

    /// <summary>
    /// Helpers with a playOnStop follow-up are not faded but cut at once, with the follow-up
    /// played, as in Stop but without Stop's fadeOut test. Other matching helpers get fadeOut = 0;
    /// Stop, Play and PauseAllSounds treat fadeOut &gt;= 0 as fading and -1 as not fading.
    /// </summary>
    public void Fade(PlayfieldObject playfieldObject, string clipName)
    {
        List<SoundHelper> soundHelperList = gc.soundHelperList;
        for (int i = 0; i < soundHelperList.Count; i++)
        {
            SoundHelper soundHelper = soundHelperList[i];
            if (soundHelper.clipName != clipName || soundHelper.playfieldObject != playfieldObject)
            {
                continue;
            }

            if (soundHelper.playOnStop != "")
            {
                soundHelper.clipLength = -1f;
                soundsPlaying.Remove(clipName);
                if (soundHelper.currentTime < 0.1f)
                {
                    soundsPlayingRecently.Remove(clipName);
                }

                Play(playfieldObject, soundHelper.playOnStop);
                if (!soundHelper.destroying)
                {
                    soundHelper.go.Recycle();
                }
            }
            else if (soundHelper.fadeOut == -1f)
            {
                // Only sounds not already fading are marked, so calling Fade again does not reset
                // a fade in progress.
                soundHelper.fadeOut = 0f;
            }
        }
    }

    /// <summary>
    /// Stops every helper except eight names (LevelUp, QuestFail, QuestComplete, BigUnlock,
    /// ExplodeGiant, QuestCompleteBig, FloorClear, LevelIntro), which keep playing. It clears both
    /// tracking lists for each stopped name, and unlike Stop it never plays a playOnStop follow-up.
    /// </summary>
    public void StopAllSounds()
    {
        for (int i = 0; i < gc.soundHelperList.Count; i++)
        {
            if (gc.soundHelperList[i].clipName != "LevelUp" && gc.soundHelperList[i].clipName != "QuestFail" &&
                gc.soundHelperList[i].clipName != "QuestComplete" && gc.soundHelperList[i].clipName != "BigUnlock" &&
                gc.soundHelperList[i].clipName != "ExplodeGiant" && gc.soundHelperList[i].clipName != "QuestCompleteBig"
                && gc.soundHelperList[i].clipName != "FloorClear" && gc.soundHelperList[i].clipName != "LevelIntro")
            {
                gc.soundHelperList[i].clipLength = -1f;
                soundsPlaying.Remove(gc.soundHelperList[i].clipName);
                soundsPlayingRecently.Remove(gc.soundHelperList[i].clipName);
                if (!gc.soundHelperList[i].destroying)
                {
                    gc.soundHelperList[i].go.Recycle();
                }
            }
        }

        // Second pass: repeats while any non-exempt helper is still in gc.soundHelperList,
        // recycling it again, so the method returns only when the list holds exempt helpers alone.
        bool errorLoop = false;
        do
        {
            errorLoop = false;
            for (int i = 0; i < gc.soundHelperList.Count; i++)
            {
                if (gc.soundHelperList[i].clipName != "LevelUp" && gc.soundHelperList[i].clipName != "QuestFail" &&
                    gc.soundHelperList[i].clipName != "QuestComplete" && gc.soundHelperList[i].clipName != "BigUnlock" &&
                    gc.soundHelperList[i].clipName != "ExplodeGiant" && gc.soundHelperList[i].clipName !=
                    "QuestCompleteBig" && gc.soundHelperList[i].clipName != "FloorClear" && gc.soundHelperList[i]
                                                                                               .clipName !=
                    "LevelIntro")
                {
                    if (!gc.soundHelperList[i].destroying)
                    {
                        gc.soundHelperList[i].go.Recycle();
                    }

                    errorLoop = true;
                }
            }
        } while (errorLoop);
    }

    /// <summary>
    /// Stops only this object's helpers flagged stopOnDeath in Play (ambient machines, weapon
    /// chains, voice lines), with no follow-up sound. Loops without the flag, such as ClubMusic or
    /// CavernAmbience, keep playing after the object dies.
    /// </summary>
    public void StopSoundsOnDeath(PlayfieldObject myObject)
    {
        List<SoundHelper> soundHelperList = gc.soundHelperList;
        for (int i = soundHelperList.Count - 1; i >= 0; i--)
        {
            SoundHelper soundHelper = soundHelperList[i];
            if (soundHelper.playfieldObject != myObject || !soundHelper.stopOnDeath)
            {
                continue;
            }

            soundHelper.clipLength = -1f;
            soundsPlaying.Remove(soundHelper.clipName);
            soundsPlayingRecently.Remove(soundHelper.clipName);
            if (!soundHelper.destroying)
            {
                soundHelper.go.Recycle();
            }
        }
    }

    /// <summary>
    /// Pauses every helper outside a wider exempt set than StopAllSounds: it adds Spawn,
    /// SpawnOnClients, EquipWeapon, EquipArmor, SelectItem, BuyItem and SellItem, and does not
    /// exempt ExplodeGiant. A helper that is already fading is stopped instead of paused, so it
    /// will not resume on UnPauseAllSounds.
    /// </summary>
    public void PauseAllSounds()
    {
        for (int i = 0; i < gc.soundHelperList.Count; i++)
        {
            if (gc.soundHelperList[i].clipName != "LevelUp" && gc.soundHelperList[i].clipName != "QuestFail" &&
                gc.soundHelperList[i].clipName != "QuestComplete" && gc.soundHelperList[i].clipName != "BigUnlock" &&
                gc.soundHelperList[i].clipName != "Spawn" && gc.soundHelperList[i].clipName != "SpawnOnClients" &&
                gc.soundHelperList[i].clipName != "QuestCompleteBig" && gc.soundHelperList[i].clipName !=
                "FloorClear" && gc.soundHelperList[i].clipName != "LevelIntro" && gc.soundHelperList[i].clipName !=
                "EquipWeapon" && gc.soundHelperList[i].clipName != "EquipArmor" && gc.soundHelperList[i].clipName !=
                "SelectItem" && gc.soundHelperList[i].clipName != "BuyItem" && gc.soundHelperList[i].clipName !=
                "SellItem")
            {
                if (gc.soundHelperList[i].fadeOut >= 0f)
                {
                    Stop(gc.soundHelperList[i].playfieldObject, gc.soundHelperList[i].clipName);
                }
                else
                {
                    gc.soundHelperList[i].audioSource.Pause();
                }
            }
        }
    }

    /// <summary>
    /// Resumes helpers outside the same exempt set as PauseAllSounds; exempt helpers were never
    /// paused.
    /// </summary>
    public void UnPauseAllSounds()
    {
        for (int i = 0; i < gc.soundHelperList.Count; i++)
        {
            if (gc.soundHelperList[i].clipName != "LevelUp" && gc.soundHelperList[i].clipName != "QuestFail" &&
                gc.soundHelperList[i].clipName != "QuestComplete" && gc.soundHelperList[i].clipName != "BigUnlock" &&
                gc.soundHelperList[i].clipName != "Spawn" && gc.soundHelperList[i].clipName != "SpawnOnClients" &&
                gc.soundHelperList[i].clipName != "QuestCompleteBig" && gc.soundHelperList[i].clipName !=
                "FloorClear" && gc.soundHelperList[i].clipName != "LevelIntro" && gc.soundHelperList[i].clipName !=
                "EquipWeapon" && gc.soundHelperList[i].clipName != "EquipArmor" && gc.soundHelperList[i].clipName !=
                "SelectItem" && gc.soundHelperList[i].clipName != "BuyItem" && gc.soundHelperList[i].clipName !=
                "SellItem")
            {
                gc.soundHelperList[i].audioSource.UnPause();
            }
        }
    }

    /// <summary>
    /// Recomputes each live helper's volume after a slider change with Play's formula:
    /// preSettingsVol times the slider fraction (the music slider for musicEffect helpers, 0.8 in
    /// debug mode), then squared. Example: preSettingsVol 0.8 at SFXVolume 50 gives 0.4 and then
    /// 0.16. originalVol gets the same value, as PlayClipAt stores it at start.
    /// </summary>
    public void ChangeAllSoundVolumes()
    {
        for (int i = 0; i < gc.soundHelperList.Count; i++)
        {
            float volWithSlider = gc.soundHelperList[i].preSettingsVol;
            if (gc.debugMode)
            {
                volWithSlider *= 0.8f;
            }
            else if (gc.soundHelperList[i].musicEffect)
            {
                volWithSlider *= gc.musicVolume / 100f;
            }
            else
            {
                volWithSlider *= gc.SFXVolume / 100f;
            }

            volWithSlider = Mathf.Pow(volWithSlider, 2f);
            gc.soundHelperList[i].audioSource.volume = volWithSlider;
            gc.soundHelperList[i].originalVol = volWithSlider;
        }
    }

    /// <summary>
    /// Most sounds enter here. In multiplayer, an agent's objectMult.IsFromClient() supplies the
    /// origin id used to decide network forwarding; anything else passes NetworkInstanceId.Invalid.
    /// </summary>
    public void Play(PlayfieldObject playfieldObject, string clipName)
    {
        UnityEngine.Networking.NetworkInstanceId cameFromClient = UnityEngine.Networking.NetworkInstanceId.Invalid;
        // The cast relies on playfieldObjectType "Agent" meaning the object is an Agent.
        if (gc.multiplayerMode && playfieldObject.playfieldObjectType == "Agent")
        {
            cameFromClient = ((Agent)playfieldObject).objectMult.IsFromClient();
        }

        Play(playfieldObject, clipName, cameFromClient);
    }

    /// <summary>
    /// Passes dontPlayOnClients as false, so names marked playOnClients are sent to other peers.
    /// </summary>
    public void Play(PlayfieldObject playfieldObject, string clipName,
        UnityEngine.Networking.NetworkInstanceId cameFromClient)
    {
        Play(playfieldObject, clipName, cameFromClient, false);
    }

    /// <summary>
    /// Plays during loading or before a character is chosen by raising playMust around the call. On
    /// the title screen the loading gate already passes without the flag, though a set
    /// mustSelectCharacter still blocks the sound there. Both branches pass an Invalid origin id.
    /// </summary>
    public void PlayMust(PlayfieldObject playfieldObject, string clipName)
    {
        if (!gc.menuGUI.titleScreen)
        {
            playMust = true;
            Play(playfieldObject, clipName, UnityEngine.Networking.NetworkInstanceId.Invalid, false);
            playMust = false;
        }
        else
        {
            Play(playfieldObject, clipName, UnityEngine.Networking.NetworkInstanceId.Invalid, false);
        }
    }

    /// <summary>
    /// Resolves a requested name into a concrete clip and settings, forwards it to peers when
    /// needed, rejects repeats and hands it to PlayClipAt. clipName stays the identity for tracking
    /// (soundList, soundsPlaying, helper clipName) while newClipName picks the clip, so aliases and
    /// variants are tracked under the name the caller used.
    /// </summary>
    public void Play(PlayfieldObject playfieldObject, string clipName,
        UnityEngine.Networking.NetworkInstanceId cameFromClient, bool dontPlayOnClients)
    {
        // preventPlaying is compared with the requested name, so blocking "Explode" does not block
        // "ExplodeBig".
        bool preventPlaying2 = false;
        for (int i = 0; i < preventPlaying.Count; i++)
        {
            if (preventPlaying[i] == clipName)
            {
                preventPlaying2 = true;
                break;
            }
        }

        // Nothing plays with SFX off, after the level ended, or for a blocked name. Before
        // loadCompleteReally, a sound passes only if loadComplete and onMenu are both set, on the
        // title screen, or through PlayMust. While mustSelectCharacter is set only PlayMust
        // passes. Example: loadComplete true but onMenu false outside the title screen blocks all
        // but PlayMust.
        if (!gc.SFXOn ||
            (!gc.loadCompleteReally && (!gc.loadComplete || !gc.menuGUI.onMenu) && !gc.menuGUI.titleScreen && !playMust) ||
            preventPlaying2 || gc.levelEnded || (gc.sessionDataBig.mustSelectCharacter && !playMust))
        {
            return;
        }

        // Defaults for any name without a case below: the requested clip itself, pitch 1, volume
        // 1, 3D, range 25, one-shot, not sent to peers. uselessThing, when above 0, reaches
        // PlayClipAt as the helper's delayBeforeOthersCanPlay value.
        string newClipName = clipName;
        float pitch = 1f;
        float vol = 1f;
        bool cancelSameSound = false;
        bool twoDSound = false;
        bool noSlowdown = false;
        bool delayBeforeOthersCanPlay = false;
        bool looping = false;
        bool stopOnDeath = false;
        bool musicEffect = false;
        string playOnEnd = "";
        string playOnStop = "";
        float uselessThing = 0f;
        // 25 also serves as the marker for the once-per-frame check further down: any case that
        // changes maxDistance lets its name play more than once per frame.
        int maxDistance = 25;
        bool playOnClients = false;
        // Per-name settings. Cases only set locals, except LungeSwing, BiteCannibal and BloodSuck,
        // which act on the object at once. Names without a case, including many real clip names,
        // use the defaults.
        switch (clipName)
        {
            case "AlarmButton":
            {
                playOnClients = true;
                break;
            }
            case "ArmedMine":
            {
                playOnClients = true;
                break;
            }
            case "SecurityCamTurn":
            {
                maxDistance = 16;
                vol = 0.8f;
                stopOnDeath = true;
                playOnClients = true;
                break;
            }
            case "ClickButton":
            {
                playOnClients = true;
                break;
            }
            // Ambient loops tied to an object loop until stopped and use stopOnDeath so
            // StopSoundsOnDeath ends them. Their shorter ranges (12 to 18) also exempt them from
            // the once-per-frame limit.
            case "ConveyorBelt":
            {
                looping = true;
                maxDistance = 18;
                stopOnDeath = true;
                break;
            }
            case "EscalatorAmbience":
            {
                looping = true;
                maxDistance = 18;
                stopOnDeath = true;
                break;
            }
            // With uselessThing 0.35, a second knock from the same object is refused while its
            // earlier knock helper is not fading and carries a value above 0.
            case "DoorKnock":
            {
                uselessThing = 0.35f;
                playOnClients = true;
                break;
            }
            case "FireConstant":
            {
                looping = true;
                maxDistance = 18;
                stopOnDeath = true;
                break;
            }
            case "AirFiltrationAmbience":
            {
                looping = true;
                maxDistance = 12;
                stopOnDeath = true;
                break;
            }
            case "CavernAmbience":
            {
                looping = true;
                maxDistance = 16;
                break;
            }
            // _Long and _Huge variants play the base ambience clip; _Long keeps the base range 16
            // and _Huge widens it to 20. Because tracking uses the requested name, a base and a
            // _Huge copy on one object are separate entries for Stop and IsPlaying.
            case "CavernAmbience_Long":
            {
                newClipName = "CavernAmbience";
                looping = true;
                maxDistance = 16;
                break;
            }
            case "CavernAmbience_Huge":
            {
                newClipName = "CavernAmbience";
                looping = true;
                maxDistance = 20;
                break;
            }
            case "CopBotCam":
            {
                playOnClients = true;
                looping = true;
                maxDistance = 16;
                stopOnDeath = true;
                break;
            }
            case "FlamingBarrelCrackle":
            {
                looping = true;
                maxDistance = 12;
                stopOnDeath = true;
                break;
            }
            case "GraveyardAmbience":
            {
                looping = true;
                maxDistance = 16;
                break;
            }
            case "GraveyardAmbience_Long":
            {
                newClipName = "GraveyardAmbience";
                looping = true;
                maxDistance = 16;
                break;
            }
            case "GraveyardAmbience_Huge":
            {
                newClipName = "GraveyardAmbience";
                looping = true;
                maxDistance = 20;
                break;
            }
            case "CasinoAmbience":
            {
                looping = true;
                maxDistance = 16;
                break;
            }
            case "CasinoAmbience_Long":
            {
                newClipName = "CasinoAmbience";
                looping = true;
                maxDistance = 16;
                break;
            }
            case "CasinoAmbience_Huge":
            {
                newClipName = "CasinoAmbience";
                looping = true;
                maxDistance = 20;
                break;
            }
            // noSlowdown keeps the pitch unchanged when PlayClipAt would otherwise lower it for a
            // time scale between 0 and 0.8.
            case "GrillOperate":
            {
                noSlowdown = true;
                playOnClients = true;
                break;
            }
            case "LampPostAmbience":
            {
                vol = 0.7f;
                looping = true;
                maxDistance = 12;
                stopOnDeath = true;
                break;
            }
            case "ClubMusic":
            {
                looping = true;
                maxDistance = 16;
                break;
            }
            case "ClubMusic_Long":
            {
                newClipName = "ClubMusic";
                looping = true;
                maxDistance = 16;
                break;
            }
            case "ClubMusic_Huge":
            {
                newClipName = "ClubMusic";
                looping = true;
                maxDistance = 20;
                break;
            }
            case "ComputerAmbience":
            {
                looping = true;
                maxDistance = 12;
                stopOnDeath = true;
                break;
            }
            case "LaserAmbience":
            {
                vol = 1f;
                looping = true;
                maxDistance = 12;
                stopOnDeath = true;
                break;
            }
            case "TVAmbience":
            {
                vol = 0.7f;
                looping = true;
                maxDistance = 12;
                stopOnDeath = true;
                break;
            }
            case "PowerBox":
            {
                looping = true;
                maxDistance = 12;
                stopOnDeath = true;
                break;
            }
            case "GeneratorAmbience":
            {
                looping = true;
                maxDistance = 12;
                stopOnDeath = true;
                break;
            }
            case "OverclockedGeneratorAmbience":
            {
                looping = true;
                maxDistance = 12;
                stopOnDeath = true;
                break;
            }
            case "GeneratorHiss":
            {
                looping = true;
                maxDistance = 16;
                stopOnDeath = true;
                playOnClients = true;
                break;
            }
            case "ParkAmbience":
            {
                looping = true;
                maxDistance = 16;
                break;
            }
            case "ParkAmbience_Long":
            {
                newClipName = "ParkAmbience";
                looping = true;
                maxDistance = 16;
                break;
            }
            case "ParkAmbience_Huge":
            {
                newClipName = "ParkAmbience";
                looping = true;
                maxDistance = 20;
                break;
            }
            case "SawBladeRun":
            {
                vol = 0.7f;
                looping = true;
                maxDistance = 12;
                stopOnDeath = true;
                break;
            }
            case "SpaAmbience":
            {
                looping = true;
                maxDistance = 16;
                break;
            }
            case "SpaAmbience_Long":
            {
                newClipName = "SpaAmbience";
                looping = true;
                maxDistance = 16;
                break;
            }
            case "SpaAmbience_Huge":
            {
                newClipName = "SpaAmbience";
                looping = true;
                maxDistance = 20;
                break;
            }
            case "FloorTrap":
            {
                playOnClients = true;
                break;
            }
            case "GasConstant":
            {
                looping = true;
                maxDistance = 18;
                stopOnDeath = true;
                break;
            }
            case "GasSpawn":
            {
                playOnClients = true;
                break;
            }
            case "MovieScreen":
            {
                looping = true;
                maxDistance = 12;
                break;
            }
            case "HighVolume":
            {
                playOnClients = true;
                break;
            }
            case "InstallMalware":
            {
                noSlowdown = true;
                playOnClients = true;
                break;
            }
            case "JumpIntoWater":
            {
                // gc.Choose receives the candidate names and its result becomes newClipName only;
                // the once-per-frame check and Stop still see "JumpIntoWater" whichever variant
                // plays.
                newClipName = gc.Choose("JumpIntoWater", "JumpIntoWater2", "JumpIntoWater3");
                break;
            }
            case "KillerPlantSnap":
            {
                newClipName = gc.Choose("KillerPlantSnap", "KillerPlantSnap2");
                break;
            }
            case "MakeOffering":
            {
                noSlowdown = true;
                playOnClients = true;
                break;
            }
            case "MineCart":
            {
                vol = 0.6f;
                looping = true;
                maxDistance = 24;
                stopOnDeath = true;
                break;
            }
            // Volume 3 is a pre-slider value: at SFXVolume 100 it squares to 9 before it is handed
            // to the AudioSource.
            case "Train":
            {
                vol = 3f;
                looping = true;
                maxDistance = 28;
                stopOnDeath = true;
                break;
            }
            case "PolluteWater":
            {
                playOnClients = true;
                break;
            }
            case "PushTrap":
            {
                maxDistance = 18;
                break;
            }
            case "PushTrapHitWall":
            {
                maxDistance = 18;
                break;
            }
            case "PushTrapRetract":
            {
                maxDistance = 18;
                break;
            }
            // twoDSound sends the clip to the twoDSounds group with spatialBlend 0, so distance
            // does not attenuate it, and it is the only way past gc.stopThreeDSounds.
            case "RadiationBlast":
            {
                twoDSound = true;
                break;
            }
            case "StatusEffectShift":
            {
                twoDSound = true;
                break;
            }
            case "LockdownWallUp":
            {
                twoDSound = true;
                break;
            }
            case "LockdownWallDown":
            {
                twoDSound = true;
                break;
            }
            case "RobotWalk":
            {
                looping = true;
                maxDistance = 18;
                stopOnDeath = true;
                break;
            }
            case "CopBotDetect":
            {
                playOnClients = true;
                break;
            }
            case "SatelliteAdjust":
            {
                noSlowdown = true;
                playOnClients = true;
                break;
            }
            case "SatelliteBroadcast":
            {
                noSlowdown = true;
                playOnClients = true;
                break;
            }
            case "SecurityCamSpot":
            {
                playOnClients = true;
                break;
            }
            case "SecurityShutdown":
            {
                noSlowdown = true;
                playOnClients = true;
                break;
            }
            case "SpinRecordSuccess":
            {
                noSlowdown = true;
                playOnClients = true;
                break;
            }
            case "SpinRecordFail":
            {
                noSlowdown = true;
                playOnClients = true;
                break;
            }
            case "SpitMeat":
            {
                vol = 0.5f;
                maxDistance = 16;
                playOnClients = true;
                break;
            }
            case "TripLaser":
            {
                noSlowdown = true;
                playOnClients = true;
                break;
            }
            case "TripLaser2":
            {
                noSlowdown = true;
                playOnClients = true;
                break;
            }
            case "RapOnWindow":
            {
                uselessThing = 0.35f;
                playOnClients = true;
                break;
            }
            case "ToiletTeleportIn":
            {
                playOnClients = true;
                break;
            }
            case "ToiletTeleportOut":
            {
                playOnClients = true;
                break;
            }
            case "ToiletPurge":
            {
                playOnClients = true;
                break;
            }
            // Boombox and Jukebox are request names only; the clip that plays is the result of
            // gc.Choose between the two boombox clips. Boombox uses range 18, Jukebox keeps 25.
            case "Boombox":
            {
                newClipName = gc.Choose("Boombox1", "Boombox2");
                maxDistance = 18;
                looping = true;
                break;
            }
            case "BadMusic1":
            {
                looping = true;
                break;
            }
            case "BadMusic2":
            {
                looping = true;
                break;
            }
            case "Jukebox":
            {
                newClipName = gc.Choose("Boombox1", "Boombox2");
                looping = true;
                break;
            }
            case "ExplodeMonkeyBarrel":
            {
                playOnClients = true;
                break;
            }
            case "FireworksLoop":
            {
                vol = 0.8f;
                maxDistance = 18;
                looping = true;
                break;
            }
            case "UseFireworks":
            {
                vol = 0.8f;
                cancelSameSound = true;
                noSlowdown = true;
                playOnClients = true;
                break;
            }
            // Spawn plays the Teleport clip, flat 2D when the object is a local player agent
            // (isPlayer > 0 and localPlayer) and positional for any other object. SpawnOnClients
            // does the same and is also sent to peers.
            case "Spawn":
            {
                newClipName = "Teleport";
                if (playfieldObject.playfieldObjectType == "Agent")
                {
                    Agent playerAgent = (Agent)playfieldObject;
                    if (playerAgent.isPlayer > 0 && playerAgent.localPlayer)
                    {
                        twoDSound = true;
                    }
                }

                noSlowdown = true;
                break;
            }
            case "SpawnOnClients":
            {
                newClipName = "Teleport";
                if (playfieldObject.playfieldObjectType == "Agent")
                {
                    Agent playerAgent2 = (Agent)playfieldObject;
                    if (playerAgent2.isPlayer > 0 && playerAgent2.localPlayer)
                    {
                        twoDSound = true;
                    }
                }

                playOnClients = true;
                noSlowdown = true;
                break;
            }
            // Fire, Loop, End chain: Fire names its loop in playOnEnd (PlayClipAt stores
            // clipLength minus one frame as playOnEndTime), the Loop names its End in playOnStop
            // for Stop and Fade to play, and Fire and End refuse to restart on the same object
            // while already playing unfaded. The same pattern repeats for the other chained tools.
            case "GhostGibberFire":
            {
                delayBeforeOthersCanPlay = true;
                stopOnDeath = true;
                playOnEnd = "GhostGibberLoop";
                break;
            }
            case "GhostGibberLoop":
            {
                stopOnDeath = true;
                playOnStop = "GhostGibberEnd";
                looping = true;
                break;
            }
            case "GhostGibberEnd":
            {
                delayBeforeOthersCanPlay = true;
                stopOnDeath = true;
                break;
            }
            case "ResearchGunFire":
            {
                delayBeforeOthersCanPlay = true;
                stopOnDeath = true;
                playOnEnd = "ResearchGunLoop";
                break;
            }
            case "ResearchGunLoop":
            {
                stopOnDeath = true;
                playOnStop = "ResearchGunEnd";
                looping = true;
                break;
            }
            case "ResearchGunEnd":
            {
                delayBeforeOthersCanPlay = true;
                stopOnDeath = true;
                break;
            }
            case "FireExtinguisherFire":
            {
                delayBeforeOthersCanPlay = true;
                stopOnDeath = true;
                playOnEnd = "FireExtinguisherLoop";
                break;
            }
            case "FireExtinguisherLoop":
            {
                stopOnDeath = true;
                playOnStop = "FireExtinguisherEnd";
                looping = true;
                break;
            }
            case "FireExtinguisherEnd":
            {
                delayBeforeOthersCanPlay = true;
                stopOnDeath = true;
                break;
            }
            case "WaterCannonFire":
            {
                delayBeforeOthersCanPlay = true;
                stopOnDeath = true;
                playOnEnd = "WaterCannonLoop";
                break;
            }
            case "WaterCannonLoop":
            {
                stopOnDeath = true;
                playOnStop = "WaterCannonEnd";
                looping = true;
                break;
            }
            case "WaterCannonEnd":
            {
                delayBeforeOthersCanPlay = true;
                stopOnDeath = true;
                break;
            }
            // FirePersist, FireSpewerFire and WaterFire loop directly without a chain;
            // delayBeforeOthersCanPlay stops one object from stacking copies while a copy plays
            // unfaded.
            case "FirePersist":
            {
                looping = true;
                delayBeforeOthersCanPlay = true;
                stopOnDeath = true;
                maxDistance = 18;
                break;
            }
            case "ObjectOnFire":
            {
                vol = 0.6f;
                break;
            }
            case "FireSpewerFire":
            {
                vol = 1.2f;
                looping = true;
                delayBeforeOthersCanPlay = true;
                stopOnDeath = true;
                maxDistance = 18;
                break;
            }
            case "FireworksFire":
            {
                newClipName = gc.Choose("FireworksFire1", "FireworksFire2", "FireworksFire3");
                // Volume varies between 0.6 and 0.8 before the slider, so after squaring at
                // SFXVolume 100 it lands between 0.36 and 0.64.
                vol = Random.Range(0.6f, 0.8f);
                cancelSameSound = true;
                break;
            }
            case "FlamethrowerFire":
            {
                delayBeforeOthersCanPlay = true;
                stopOnDeath = true;
                playOnEnd = "FlamethrowerLoop";
                break;
            }
            case "FlamethrowerLoop":
            {
                stopOnDeath = true;
                playOnStop = "FlamethrowerEnd";
                looping = true;
                break;
            }
            case "FlamethrowerEnd":
            {
                delayBeforeOthersCanPlay = true;
                stopOnDeath = true;
                break;
            }
            case "FreezeRayFire":
            {
                cancelSameSound = true;
                break;
            }
            case "LeafBlowerFire":
            {
                delayBeforeOthersCanPlay = true;
                stopOnDeath = true;
                playOnEnd = "LeafBlowerLoop";
                break;
            }
            case "LeafBlowerLoop":
            {
                stopOnDeath = true;
                playOnStop = "LeafBlowerEnd";
                looping = true;
                break;
            }
            case "LeafBlowerEnd":
            {
                delayBeforeOthersCanPlay = true;
                stopOnDeath = true;
                break;
            }
            // Gunfire varies pitch and volume per shot within narrow ranges, for example pitch 0.9
            // to 1 and volume 0.9 to 1 for PistolFire. The float Random.Range can return either
            // end value.
            case "MachineGun1":
            {
                pitch = Random.Range(0.85f, 1f);
                vol = Random.Range(0.8f, 1f);
                cancelSameSound = true;
                break;
            }
            case "MachineGunFire":
            {
                pitch = Random.Range(0.9f, 1f);
                vol = Random.Range(0.9f, 1f);
                cancelSameSound = true;
                break;
            }
            case "LaserGunFire":
            {
                newClipName = gc.Choose("LaserGunFire", "LaserGunFire2", "LaserGunFire3");
                pitch = Random.Range(0.9f, 1f);
                vol = Random.Range(0.8f, 0.9f);
                cancelSameSound = true;
                break;
            }
            case "Pistol1":
            {
                pitch = Random.Range(0.85f, 1f);
                vol = Random.Range(0.8f, 1f);
                cancelSameSound = true;
                break;
            }
            case "PistolFire":
            {
                pitch = Random.Range(0.9f, 1f);
                vol = Random.Range(0.9f, 1f);
                cancelSameSound = true;
                break;
            }
            case "PourOil":
            {
                newClipName = gc.Choose("PourOil", "PourOil2", "PourOil3", "PourOil4", "PourOil5");
                cancelSameSound = true;
                playOnClients = true;
                break;
            }
            case "RocketLauncher1":
            {
                cancelSameSound = true;
                break;
            }
            case "RocketLauncherFire":
            {
                cancelSameSound = true;
                break;
            }
            case "RevolverFire":
            {
                pitch = Random.Range(0.85f, 1.15f);
                newClipName = gc.Choose("RevolverFire1", "RevolverFire2", "RevolverFire3");
                cancelSameSound = true;
                break;
            }
            case "Shotgun1":
            {
                cancelSameSound = true;
                break;
            }
            case "ShotgunFire":
            {
                cancelSameSound = true;
                break;
            }
            case "ShrinkRayFire":
            {
                cancelSameSound = true;
                break;
            }
            case "SilencedGun":
            {
                newClipName = gc.Choose("SilencedGun", "SilencedGun2", "SilencedGun3");
                cancelSameSound = true;
                break;
            }
            case "SpitFireball":
            {
                pitch = Random.Range(0.9f, 1f);
                vol = Random.Range(0.9f, 1f);
                cancelSameSound = true;
                break;
            }
            case "WaterFire":
            {
                looping = true;
                delayBeforeOthersCanPlay = true;
                stopOnDeath = true;
                maxDistance = 18;
                break;
            }
            case "WaterBlastFire":
            {
                delayBeforeOthersCanPlay = true;
                stopOnDeath = true;
                playOnEnd = "WaterBlastLoop";
                break;
            }
            case "WaterBlastLoop":
            {
                stopOnDeath = true;
                playOnStop = "WaterBlastEnd";
                looping = true;
                break;
            }
            case "WaterBlastEnd":
            {
                delayBeforeOthersCanPlay = true;
                stopOnDeath = true;
                break;
            }
            case "ZombieSpitFire":
            {
                cancelSameSound = true;
                break;
            }
            case "MindControlFire":
            {
                newClipName = gc.Choose("MindControlFire", "MindControlFire2", "MindControlFire3");
                cancelSameSound = true;
                break;
            }
            // Always plays ChainsawSwing2, tracked under the requested name "ChainsawSwing".
            case "ChainsawSwing":
            {
                newClipName = "ChainsawSwing2";
                pitch = Random.Range(0.85f, 1.15f);
                vol = Random.Range(0.8f, 1f);
                break;
            }
            case "SwingWeaponFist":
            {
                pitch = Random.Range(0.85f, 1.15f);
                vol = Random.Range(0.8f, 1f);
                break;
            }
            case "SwingWeaponLarge":
            {
                pitch = Random.Range(0.85f, 1.15f);
                vol = Random.Range(0.8f, 1f);
                break;
            }
            case "SwingWeaponSmall":
            {
                pitch = Random.Range(0.85f, 1.15f);
                vol = Random.Range(0.8f, 1f);
                break;
            }
            case "ThrowItem":
            {
                cancelSameSound = true;
                break;
            }
            case "Whoosh1":
            {
                pitch = Random.Range(0.85f, 1.15f);
                vol = Random.Range(0.8f, 1f);
                break;
            }
            case "Whoosh2":
            {
                pitch = Random.Range(0.85f, 1.15f);
                vol = Random.Range(0.8f, 1f);
                break;
            }
            case "ButlerBotClean":
            {
                pitch = Random.Range(0.85f, 1.15f);
                vol = Random.Range(0.8f, 1f);
                break;
            }
            case "AgentGib":
            {
                cancelSameSound = true;
                break;
            }
            // Explosion tiers share one clip and differ only in range: 25, 35, 60 and 100. Every
            // tier except the base bypasses the once-per-frame limit, so several big explosions in
            // one frame all play while a second "Explode" in the same frame is dropped. The wall,
            // steel and glass tiers follow the same pattern.
            case "Explode":
            {
                newClipName = "Explosion";
                break;
            }
            case "ExplodeBig":
            {
                newClipName = "Explosion";
                maxDistance = 35;
                break;
            }
            case "ExplodeHuge":
            {
                newClipName = "Explosion";
                maxDistance = 60;
                break;
            }
            case "ExplodeRidiculous":
            {
                newClipName = "Explosion";
                maxDistance = 100;
                break;
            }
            case "ExplodeBreakWall":
            {
                newClipName = "WallDestroy";
                break;
            }
            case "ExplodeBreakWallBig":
            {
                newClipName = "WallDestroy";
                maxDistance = 35;
                break;
            }
            case "ExplodeBreakWallHuge":
            {
                newClipName = "WallDestroy";
                maxDistance = 60;
                break;
            }
            case "ExplodeBreakWallRidiculous":
            {
                newClipName = "WallDestroy";
                maxDistance = 100;
                break;
            }
            case "ExplodeHitSteel":
            {
                newClipName = "RocketLauncherHitIndestructible";
                break;
            }
            case "ExplodeHitSteelBig":
            {
                newClipName = "RocketLauncherHitIndestructible";
                maxDistance = 35;
                break;
            }
            case "ExplodeHitSteelHuge":
            {
                newClipName = "RocketLauncherHitIndestructible";
                maxDistance = 60;
                break;
            }
            case "ExplodeHitSteelRidiculous":
            {
                newClipName = "RocketLauncherHitIndestructible";
                maxDistance = 100;
                break;
            }
            case "ExplodeBreakWallGlass":
            {
                newClipName = gc.Choose("WallDestroyGlass", "WallDestroyGlass1", "WallDestroyGlass2",
                    "WallDestroyGlass3");
                break;
            }
            case "ExplodeBreakWallGlassBig":
            {
                newClipName = gc.Choose("WallDestroyGlass", "WallDestroyGlass1", "WallDestroyGlass2",
                    "WallDestroyGlass3");
                maxDistance = 35;
                break;
            }
            case "ExplodeBreakWallGlassHuge":
            {
                newClipName = gc.Choose("WallDestroyGlass", "WallDestroyGlass1", "WallDestroyGlass2",
                    "WallDestroyGlass3");
                maxDistance = 60;
                break;
            }
            case "ExplodeBreakWallGlassRidiculous":
            {
                newClipName = gc.Choose("WallDestroyGlass", "WallDestroyGlass1", "WallDestroyGlass2",
                    "WallDestroyGlass3");
                maxDistance = 100;
                break;
            }
            case "ExplodeEMP":
            {
                newClipName = "ExplosionEMP";
                break;
            }
            case "ExplodeMindControl":
            {
                newClipName = gc.Choose("ExplodeMindControl", "ExplodeMindControl2", "ExplodeMindControl3");
                break;
            }
            case "Stomp":
            {
                newClipName = gc.Choose("Stomp", "Stomp2", "Stomp3");
                break;
            }
            case "ExplodeGiant":
            {
                noSlowdown = true;
                break;
            }
            case "ExplodeWarp":
            {
                vol = 0.9f;
                break;
            }
            case "IceBreak":
            {
                cancelSameSound = true;
                break;
            }
            case "ManholeOpen":
            {
                cancelSameSound = true;
                break;
            }
            case "MeleeWeaponBreak":
            {
                playOnClients = true;
                break;
            }
            case "ArmorBreak":
            {
                playOnClients = true;
                break;
            }
            case "CourierPackageBreak":
            {
                newClipName = "MeleeWeaponBreak";
                playOnClients = true;
                break;
            }
            case "AmmoOut":
            {
                newClipName = gc.Choose("AmmoOut1", "AmmoOut2");
                playOnClients = true;
                break;
            }
            case "AmmoOutLaserGun":
            {
                playOnClients = true;
                break;
            }
            case "LaserGunFireEmpty":
            {
                cancelSameSound = true;
                twoDSound = true;
                break;
            }
            case "BearTrapSnap":
            {
                playOnClients = true;
                break;
            }
            case "ChargeLaunch":
            {
                playOnClients = true;
                break;
            }
            case "FallInHole":
            {
                playOnClients = true;
                break;
            }
            case "ItemFallInHole":
            {
                newClipName = gc.Choose("ItemFallInHole", "ItemFallInHole2");
                break;
            }
            // Plays the same clips as ItemFallInHole but flat 2D.
            case "ItemFallInHoleATM":
            {
                newClipName = gc.Choose("ItemFallInHole", "ItemFallInHole2");
                cancelSameSound = true;
                twoDSound = true;
                break;
            }
            case "ItemFallInHoleSmall":
            {
                maxDistance = 18;
                break;
            }
            case "Hack":
            {
                playOnClients = true;
                break;
            }
            case "Hack2":
            {
                playOnClients = true;
                break;
            }
            case "Hypnotize":
            {
                playOnClients = true;
                break;
            }
            case "MindControlSuccess":
            {
                newClipName = gc.Choose("MindControlSuccess", "MindControlSuccess2", "MindControlSuccess3");
                playOnClients = true;
                break;
            }
            case "MindControlEnd":
            {
                playOnClients = true;
                break;
            }
            case "Paralyzer":
            {
                playOnClients = true;
                break;
            }
            case "Slip":
            {
                playOnClients = true;
                break;
            }
            case "ChargePrepare":
            {
                looping = true;
                playOnClients = true;
                break;
            }
            case "BulletHitAgent":
            {
                pitch = Random.Range(0.85f, 1.15f);
                vol = Random.Range(0.8f, 1f);
                break;
            }
            case "BulletHitIndestructibleObject":
            {
                pitch = Random.Range(0.95f, 1.05f);
                vol = Random.Range(0.8f, 1f);
                break;
            }
            case "BulletHitObject":
            {
                pitch = Random.Range(0.95f, 1.05f);
                vol = Random.Range(0.8f, 1f);
                break;
            }
            case "Silenced":
            {
                pitch = Random.Range(0.95f, 1.05f);
                vol = Random.Range(0.8f, 1f);
                break;
            }
            case "BulletHitWall":
            {
                pitch = Random.Range(0.95f, 1.05f);
                vol = Random.Range(0.8f, 1f);
                break;
            }
            case "BushDestroy":
            {
                pitch = Random.Range(0.85f, 1.15f);
                vol = Random.Range(0.9f, 1f);
                uselessThing = 0.1f;
                break;
            }
            case "ElectroZap":
            {
                playOnClients = true;
                newClipName = gc.Choose("ElectroZap", "ElectroZap2");
                break;
            }
            case "FireballHitAgent":
            {
                pitch = Random.Range(0.85f, 1.15f);
                vol = Random.Range(0.8f, 1f);
                break;
            }
            case "FireHit":
            {
                pitch = Random.Range(0.95f, 1.05f);
                vol = Random.Range(0.8f, 1f);
                break;
            }
            case "FireHitShort":
            {
                pitch = Random.Range(0.95f, 1.05f);
                vol = Random.Range(0.8f, 1f);
                break;
            }
            case "Singe":
            {
                playOnClients = true;
                break;
            }
            case "ItemHitItem":
            {
                pitch = Random.Range(0.85f, 1.15f);
                vol = Random.Range(0.8f, 1f);
                break;
            }
            case "LungePrepare":
            {
                playOnClients = true;
                break;
            }
            // Loops the LungePrepare clip under its own name, so the Stop(playfieldObject,
            // "LungePrepare") issued by LungeSwing does not end it.
            case "ProtectiveShell":
            {
                newClipName = "LungePrepare";
                looping = true;
                playOnClients = true;
                break;
            }
            case "ZombieSpitCharge":
            {
                playOnClients = true;
                break;
            }
            // Ends this object's LungePrepare before the swing clip is chosen; the Stop happens
            // even if a later check rejects the swing sound.
            case "LungeSwing":
            {
                newClipName = gc.Choose("LungeSwing", "LungeSwing2");
                playOnClients = true;
                Stop(playfieldObject, "LungePrepare");
                break;
            }
            case "WerewolfSlash":
            {
                newClipName = gc.Choose("WerewolfSlash1", "WerewolfSlash2");
                pitch = Random.Range(0.85f, 1.15f);
                vol = Random.Range(0.8f, 1f);
                break;
            }
            case "MeleeHitAgentSmall":
            {
                newClipName = gc.Choose("MeleeHitAgentSmall", "MeleeHitAgentSmall2", "MeleeHitAgentSmall3");
                pitch = Random.Range(0.85f, 1.15f);
                vol = Random.Range(0.8f, 1f);
                break;
            }
            case "MeleeHitAgentSmallClients":
            {
                playOnClients = true;
                newClipName = gc.Choose("MeleeHitAgentSmall", "MeleeHitAgentSmall2", "MeleeHitAgentSmall3");
                pitch = Random.Range(0.85f, 1.15f);
                vol = Random.Range(0.8f, 1f);
                break;
            }
            case "MeleeHitAgentLarge":
            {
                pitch = Random.Range(0.85f, 1.15f);
                vol = Random.Range(0.8f, 1f);
                break;
            }
            case "MeleeHitAgentCutSmall":
            {
                pitch = Random.Range(0.85f, 1.15f);
                vol = Random.Range(0.8f, 1f);
                break;
            }
            case "MeleeHitAgentCutSmallClients":
            {
                newClipName = "MeleeHitAgentCutSmall";
                playOnClients = true;
                pitch = Random.Range(0.85f, 1.15f);
                vol = Random.Range(0.8f, 1f);
                break;
            }
            case "SawBladeHit":
            {
                newClipName = gc.Choose("SawBladeHit", "SawBladeHit2");
                playOnClients = true;
                pitch = Random.Range(0.85f, 1.15f);
                vol = Random.Range(0.8f, 1f);
                break;
            }
            case "MeleeHitAgentCutLarge":
            {
                pitch = Random.Range(0.85f, 1.15f);
                vol = Random.Range(0.8f, 1f);
                break;
            }
            case "MeleeHitMelee":
            {
                newClipName = gc.Choose("MeleeHitMelee", "MeleeHitMelee2", "MeleeHitMelee3", "MeleeHitMelee4", "MeleeHitMelee5");
                pitch = Random.Range(0.85f, 1.15f);
                vol = Random.Range(0.8f, 1f);
                break;
            }
            case "MeleeHitMeleeBlade":
            {
                newClipName = gc.Choose("MeleeHitMeleeBlade", "MeleeHitMeleeBlade2", "MeleeHitMeleeBlade3", "MeleeHitMeleeBlade4");
                pitch = Random.Range(0.85f, 1.15f);
                vol = Random.Range(0.8f, 1f);
                break;
            }
            case "TrainHitAgent":
            {
                newClipName = "MeleeHitAgentLarge";
                playOnClients = true;
                pitch = Random.Range(0.85f, 1.15f);
                vol = Random.Range(0.8f, 1f);
                break;
            }
            case "TrainHitItem":
            {
                newClipName = "BulletHitWall";
                playOnClients = true;
                pitch = Random.Range(0.95f, 1.05f);
                vol = Random.Range(0.8f, 1f);
                break;
            }
            case "LampDestroy":
            {
                uselessThing = 0.1f;
                break;
            }
            case "ObjectDestroy":
            {
                uselessThing = 0.1f;
                break;
            }
            case "TreeDestroy":
            {
                uselessThing = 0.1f;
                break;
            }
            case "ObjectHit":
            {
                pitch = Random.Range(0.85f, 1.15f);
                vol = Random.Range(0.8f, 1f);
                break;
            }
            case "Punch":
            {
                newClipName = gc.Choose("Punch1", "Punch2", "Punch3");
                break;
            }
            case "Splat1":
            {
                pitch = Random.Range(0.85f, 1.15f);
                vol = Random.Range(0.8f, 1f);
                break;
            }
            case "TranquilizerHitAgent":
            {
                pitch = Random.Range(0.85f, 1.15f);
                vol = Random.Range(0.8f, 1f);
                break;
            }
            case "WaterPistolHitAgent":
            {
                pitch = Random.Range(0.85f, 1.15f);
                vol = Random.Range(0.8f, 1f);
                break;
            }
            case "WallDestroy":
            {
                uselessThing = 0.1f;
                break;
            }
            case "WallDestroyOnClients":
            {
                newClipName = "WallDestroy";
                playOnClients = true;
                uselessThing = 0.1f;
                break;
            }
            case "WallDestroyGlass":
            {
                newClipName = gc.Choose("WallDestroyGlass", "WallDestroyGlass1", "WallDestroyGlass2",
                    "WallDestroyGlass3");
                uselessThing = 0.1f;
                break;
            }
            case "WallDestroyGlassOnClients":
            {
                newClipName = gc.Choose("WallDestroyGlass", "WallDestroyGlass1", "WallDestroyGlass2",
                    "WallDestroyGlass3");
                playOnClients = true;
                uselessThing = 0.1f;
                break;
            }
            case "WaterHit":
            {
                pitch = Random.Range(0.85f, 1.15f);
                vol = Random.Range(0.8f, 1f);
                break;
            }
            case "WindowDamage":
            {
                playOnClients = true;
                break;
            }
            case "ChargeIntoSolidWall":
            {
                playOnClients = true;
                break;
            }
            case "Bite":
            {
                newClipName = "UseFood";
                break;
            }
            // These two change the agent's counters (cannibalizedAmount + 1, bloodTaken + 4)
            // inside the sound call. The cast throws InvalidCastException for a non-Agent object.
            // The change happens whenever this case is reached, including when a later check drops
            // the sound, but not when the gate above returned early.
            case "BiteCannibal":
            {
                newClipName = gc.Choose("BiteCannibal", "BiteCannibal2", "BiteCannibal3");
                playOnClients = true;
                ((Agent)playfieldObject).cannibalizedAmount++;
                break;
            }
            case "BloodSuck":
            {
                playOnClients = true;
                ((Agent)playfieldObject).bloodTaken += 4;
                break;
            }
            case "BeginCombine":
            {
                cancelSameSound = true;
                noSlowdown = true;
                break;
            }
            case "CombineItem":
            {
                cancelSameSound = true;
                noSlowdown = true;
                break;
            }
            case "DropItem":
            {
                playOnClients = true;
                cancelSameSound = true;
                noSlowdown = true;
                break;
            }
            case "EquipArmor":
            {
                cancelSameSound = true;
                noSlowdown = true;
                break;
            }
            case "EquipWeapon":
            {
                cancelSameSound = true;
                noSlowdown = true;
                break;
            }
            case "GoInvisible":
            {
                cancelSameSound = true;
                noSlowdown = true;
                playOnClients = true;
                break;
            }
            case "Grill":
            {
                cancelSameSound = true;
                noSlowdown = true;
                playOnClients = true;
                break;
            }
            case "Heal":
            {
                cancelSameSound = true;
                noSlowdown = true;
                playOnClients = true;
                break;
            }
            case "LoseStatusEffect":
            {
                cancelSameSound = true;
                noSlowdown = true;
                playOnClients = true;
                break;
            }
            case "Recharge":
            {
                cancelSameSound = true;
                noSlowdown = true;
                playOnClients = true;
                break;
            }
            case "SelectItem":
            {
                pitch = Random.Range(0.95f, 1.05f);
                cancelSameSound = true;
                noSlowdown = true;
                break;
            }
            case "TakeMoney":
            {
                pitch = Random.Range(0.9f, 1f);
                cancelSameSound = true;
                noSlowdown = true;
                break;
            }
            case "UseItemTeleporter":
            {
                newClipName = gc.Choose("UseItemTeleporter", "UseItemTeleporter2", "UseItemTeleporter3");
                cancelSameSound = true;
                noSlowdown = true;
                break;
            }
            case "UseBlindenizer":
            {
                cancelSameSound = true;
                noSlowdown = true;
                playOnClients = true;
                break;
            }
            case "UseBooUrn":
            {
                cancelSameSound = true;
                noSlowdown = true;
                playOnClients = true;
                break;
            }
            case "UseCigarettes":
            {
                cancelSameSound = true;
                noSlowdown = true;
                playOnClients = true;
                break;
            }
            case "UseCocaine":
            {
                cancelSameSound = true;
                noSlowdown = true;
                playOnClients = true;
                break;
            }
            case "UseCologne":
            {
                cancelSameSound = true;
                noSlowdown = true;
                playOnClients = true;
                break;
            }
            case "UseDeliveryApp":
            {
                vol = 0.8f;
                cancelSameSound = true;
                noSlowdown = true;
                playOnClients = true;
                break;
            }
            case "DeliverPackage":
            {
                vol = 0.8f;
                cancelSameSound = true;
                noSlowdown = true;
                playOnClients = true;
                break;
            }
            case "UseDrink":
            {
                cancelSameSound = true;
                noSlowdown = true;
                playOnClients = true;
                break;
            }
            case "UseEarwarpWhistle":
            {
                cancelSameSound = true;
                noSlowdown = true;
                playOnClients = true;
                break;
            }
            case "UseExplosiveStimulator":
            {
                vol = 0.7f;
                cancelSameSound = true;
                noSlowdown = true;
                playOnClients = true;
                break;
            }
            case "UseFood":
            {
                cancelSameSound = true;
                noSlowdown = true;
                playOnClients = true;
                break;
            }
            case "OilChangeHealth":
            {
                newClipName = "UseDrink";
                cancelSameSound = true;
                noSlowdown = true;
                playOnClients = true;
                break;
            }
            case "UseMemoryEraser":
            {
                cancelSameSound = true;
                noSlowdown = true;
                playOnClients = true;
                break;
            }
            case "UseNecronomicon":
            {
                cancelSameSound = true;
                noSlowdown = true;
                playOnClients = true;
                break;
            }
            case "UseSyringe":
            {
                cancelSameSound = true;
                noSlowdown = true;
                playOnClients = true;
                break;
            }
            case "UseCigaretteLighter":
            {
                playOnClients = true;
                break;
            }
            case "UseWalkieTalkie":
            {
                vol = 0.8f;
                cancelSameSound = true;
                noSlowdown = true;
                playOnClients = true;
                break;
            }
            case "WithdrawalStart":
            {
                cancelSameSound = true;
                noSlowdown = true;
                break;
            }
            case "WithdrawalDamage":
            {
                vol = 0.6f;
                cancelSameSound = true;
                noSlowdown = true;
                break;
            }
            case "Poisoned":
            {
                cancelSameSound = true;
                noSlowdown = true;
                break;
            }
            case "PoisonDamage":
            {
                vol = 0.6f;
                cancelSameSound = true;
                noSlowdown = true;
                break;
            }
            case "ATMDeposit":
            {
                cancelSameSound = true;
                noSlowdown = true;
                playOnClients = true;
                break;
            }
            case "BuyItem":
            {
                cancelSameSound = true;
                noSlowdown = true;
                playOnClients = true;
                break;
            }
            case "BuyUnlock":
            {
                cancelSameSound = true;
                noSlowdown = true;
                break;
            }
            case "Operating":
            {
                noSlowdown = true;
                playOnClients = true;
                break;
            }
            case "OperatingArrest":
            {
                noSlowdown = true;
                playOnClients = true;
                break;
            }
            case "OperatingElectronicsSuccess":
            {
                noSlowdown = true;
                playOnClients = true;
                break;
            }
            case "ThrowMoneyInWell":
            {
                cancelSameSound = true;
                noSlowdown = true;
                playOnClients = true;
                break;
            }
            case "RefillWaterCannon":
            {
                cancelSameSound = true;
                noSlowdown = true;
                playOnClients = true;
                break;
            }
            case "Win":
            {
                cancelSameSound = true;
                noSlowdown = true;
                playOnClients = true;
                break;
            }
            case "Fail":
            {
                cancelSameSound = true;
                noSlowdown = true;
                playOnClients = true;
                break;
            }
            case "Rimshot":
            {
                noSlowdown = true;
                break;
            }
            case "SlideWhistle":
            {
                noSlowdown = true;
                break;
            }
            // All three chat names play DialogueTextCrawl1 flat, but their requested names differ,
            // so an announcement, a message and a command in the same frame all pass the
            // once-per-frame limit.
            case "ChatAnnouncement":
            {
                newClipName = "DialogueTextCrawl1";
                cancelSameSound = true;
                twoDSound = true;
                break;
            }
            case "ChatMessage":
            {
                newClipName = "DialogueTextCrawl1";
                cancelSameSound = true;
                twoDSound = true;
                break;
            }
            case "ChatCommand":
            {
                newClipName = "DialogueTextCrawl1";
                cancelSameSound = true;
                twoDSound = true;
                break;
            }
            case "CantDo":
            {
                cancelSameSound = true;
                twoDSound = true;
                break;
            }
            case "Success":
            {
                vol = 0.75f;
                cancelSameSound = true;
                twoDSound = true;
                break;
            }
            case "CloseMenu":
            {
                cancelSameSound = true;
                twoDSound = true;
                break;
            }
            case "Countdown":
            {
                vol = 0.7f;
                twoDSound = true;
                cancelSameSound = true;
                break;
            }
            case "CountdownEnd":
            {
                vol = 0.7f;
                twoDSound = true;
                cancelSameSound = true;
                break;
            }
            // Plays the sixth crawl clip at half volume before the slider, 0.25 after squaring at
            // SFXVolume 100.
            case "DialogueTextCrawl":
            {
                newClipName = "DialogueTextCrawl6";
                vol = 0.5f;
                twoDSound = true;
                break;
            }
            case "HideInterface":
            {
                cancelSameSound = true;
                twoDSound = true;
                break;
            }
            case "LevelUp":
            {
                noSlowdown = true;
                playOnClients = true;
                break;
            }
            case "LevelWarning":
            {
                twoDSound = true;
                break;
            }
            case "AddTrait":
            {
                twoDSound = true;
                break;
            }
            case "ChooseDisaster":
            {
                twoDSound = true;
                break;
            }
            case "ChooseReward":
            {
                twoDSound = true;
                break;
            }
            case "MenuMove":
            {
                cancelSameSound = true;
                twoDSound = true;
                break;
            }
            case "ClickButtonMenu":
            {
                newClipName = "ClickButton";
                cancelSameSound = true;
                twoDSound = true;
                break;
            }
            case "PickUp":
            {
                newClipName = gc.Choose("PickUp1", "PickUp2", "PickUp3");
                cancelSameSound = true;
                twoDSound = true;
                break;
            }
            case "ShowInterface":
            {
                cancelSameSound = true;
                twoDSound = true;
                break;
            }
            case "OpenMenu":
            {
                cancelSameSound = true;
                twoDSound = true;
                break;
            }
            case "SelectCharacter":
            {
                twoDSound = true;
                break;
            }
            case "SelectCharacter2":
            {
                twoDSound = true;
                break;
            }
            case "SelectCharacter3":
            {
                twoDSound = true;
                break;
            }
            case "SelectCharacter4":
            {
                twoDSound = true;
                break;
            }
            case "SplitScreenSwitch":
            {
                cancelSameSound = true;
                twoDSound = true;
                break;
            }
            case "QuestComplete":
            {
                cancelSameSound = true;
                twoDSound = true;
                playOnClients = true;
                break;
            }
            // playOnClients = false restates the default for these local-only jingles.
            case "QuestCompleteBig":
            {
                cancelSameSound = true;
                twoDSound = true;
                playOnClients = false;
                break;
            }
            case "QuestAccept":
            {
                cancelSameSound = true;
                twoDSound = true;
                playOnClients = true;
                break;
            }
            // Among the jingles only QuestFail also refuses a repeat on the same object while one
            // is playing unfaded.
            case "QuestFail":
            {
                cancelSameSound = true;
                twoDSound = true;
                delayBeforeOthersCanPlay = true;
                playOnClients = true;
                break;
            }
            case "BigUnlock":
            {
                cancelSameSound = true;
                twoDSound = true;
                break;
            }
            case "FloorClear":
            {
                cancelSameSound = true;
                twoDSound = true;
                playOnClients = false;
                break;
            }
            case "LevelIntro":
            {
                cancelSameSound = true;
                twoDSound = true;
                playOnClients = false;
                break;
            }
            case "AgentArrest":
            {
                noSlowdown = true;
                playOnClients = true;
                break;
            }
            case "AgentEnslave":
            {
                noSlowdown = true;
                playOnClients = true;
                break;
            }
            case "AgentDie":
            {
                newClipName = gc.Choose("AgentDie", "AgentDie1", "AgentDie2", "AgentDie3");
                break;
            }
            case "PlayerDeath":
            {
                noSlowdown = true;
                break;
            }
            case "AgentAlert":
            {
                noSlowdown = true;
                stopOnDeath = true;
                break;
            }
            case "AgentAnnoyed":
            {
                noSlowdown = true;
                stopOnDeath = true;
                playOnClients = true;
                break;
            }
            case "AgentFlee":
            {
                noSlowdown = true;
                stopOnDeath = true;
                break;
            }
            case "AgentGiant":
            {
                newClipName = gc.Choose("AgentGiant1", "AgentGiant2", "AgentGiant3");
                noSlowdown = true;
                break;
            }
            case "AgentInvestigate":
            {
                newClipName = gc.Choose("AgentInvestigate", "AgentInvestigate2", "AgentInvestigate3");
                noSlowdown = true;
                pitch = Random.Range(0.95f, 1.05f);
                stopOnDeath = true;
                break;
            }
            case "AgentJoin":
            {
                newClipName = gc.Choose("AgentJoin", "AgentJoin2", "AgentJoin3");
                pitch = Random.Range(0.95f, 1.05f);
                noSlowdown = true;
                stopOnDeath = true;
                break;
            }
            case "AgentJoke":
            {
                pitch = Random.Range(0.95f, 1.05f);
                noSlowdown = true;
                stopOnDeath = true;
                playOnClients = true;
                break;
            }
            case "AgentKnockOut":
            {
                newClipName = gc.Choose("AgentKnockOut", "AgentKnockOut2", "AgentKnockOut3");
                pitch = Random.Range(0.95f, 1.05f);
                noSlowdown = true;
                break;
            }
            case "AgentLaugh":
            {
                pitch = Random.Range(0.95f, 1.05f);
                noSlowdown = true;
                stopOnDeath = true;
                playOnClients = true;
                break;
            }
            case "AgentOK":
            {
                newClipName = gc.Choose("AgentOK", "AgentOK2");
                pitch = Random.Range(0.95f, 1.05f);
                noSlowdown = true;
                stopOnDeath = true;
                playOnClients = true;
                break;
            }
            case "AgentRevive":
            {
                noSlowdown = true;
                break;
            }
            case "AgentReviveZombie":
            {
                noSlowdown = true;
                break;
            }
            case "AgentRuckus":
            {
                newClipName = gc.Choose("AgentRuckus", "AgentRuckus2", "AgentRuckus3");
                pitch = Random.Range(0.95f, 1.05f);
                noSlowdown = true;
                stopOnDeath = true;
                break;
            }
            case "AgentShrink":
            {
                noSlowdown = true;
                break;
            }
            // Pitch varies by up to 5 percent, and a second talk request from the same agent is
            // refused while one plays unfaded; the check uses "AgentTalk", so all five variants
            // count as one.
            case "AgentTalk":
            {
                pitch = Random.Range(0.95f, 1.05f);
                newClipName = gc.Choose("AgentTalk", "AgentTalk2", "AgentTalk3", "AgentTalk4", "AgentTalk5");
                noSlowdown = true;
                delayBeforeOthersCanPlay = true;
                stopOnDeath = true;
                break;
            }
            case "ChloroformAgent":
            {
                newClipName = gc.Choose("ChloroformAgent", "ChloroformAgent2");
                pitch = Random.Range(0.95f, 1.05f);
                noSlowdown = true;
                playOnClients = true;
                break;
            }
            case "Dizzy":
            {
                noSlowdown = true;
                break;
            }
            case "TitleScreenLogo":
            {
                twoDSound = true;
                break;
            }
            case "Intro_Whoosh":
            {
                noSlowdown = true;
                break;
            }
            case "Intro_Hit":
            {
                noSlowdown = true;
                break;
            }
            // The only case setting musicEffect, so this sound follows the music slider here and
            // in ChangeAllSoundVolumes.
            case "SpeechEnding":
            {
                noSlowdown = true;
                musicEffect = true;
                break;
            }
        }

        // Keeps the pre-slider volume; PlayClipAt stores it as preSettingsVol so
        // ChangeAllSoundVolumes can recompute after a slider change.
        float volWithMusicSlider = vol;
        if (gc.debugMode)
        {
            vol *= 0.8f;
        }
        else if (musicEffect)
        {
            vol *= gc.musicVolume / 100f;
        }
        else
        {
            vol *= gc.SFXVolume / 100f;
        }

        // Squaring after the slider gives the same curve as the music. Example: vol 0.8 at
        // SFXVolume 50 becomes 0.4 and then 0.16.
        vol = Mathf.Pow(vol, 2f);
        // Forwarding happens before the repeat and null checks below, so a sound can be sent to
        // peers yet not play here. It sends FindClipNum of newClipName, so peers receive the
        // variant already chosen; a name missing from audioClipList goes out as 0.
        // dontPlayOnClients lets a caller suppress this step.
        if (gc.multiplayerMode && playOnClients && !dontPlayOnClients)
        {
            if (playfieldObject.playfieldObjectType == "Agent")
            {
                Agent playerAgentScript = (Agent)playfieldObject;
                // A client forwards only its own local player's sounds, and only when the origin
                // id equals that agent's network id; clients never forward sounds of other agents.
                if (!gc.serverPlayer)
                {
                    if (playerAgentScript.localPlayer)
                    {
                        if (cameFromClient == playerAgentScript.objectNetID)
                        {
                            playerAgentScript.objectMultPlayfield.CallCmdPlayAudioPlayer(FindClipNum(newClipName),
                                cameFromClient);
                        }
                    }
                }
                else if (gc.serverPlayer)
                {
                    if (playerAgentScript.localPlayer)
                    {
                        playerAgentScript.objectMultPlayfield.CallRpcPlayAudioPlayer(FindClipNum(newClipName),
                            cameFromClient);
                    }
                    else
                    {
                        playerAgentScript.objectMultPlayfield.CallRpcPlayAudioPlayer(FindClipNum(newClipName),
                            cameFromClient);
                    }
                }
            }
            else if (gc.serverPlayer)
            {
                // Objects other than agents are forwarded only by the server, through the server's
                // own player object, addressed by the target object's network id.
                gc.playerAgent.objectMultPlayfield.CallRpcPlayAudioObject(playfieldObject.objectNetID,
                    FindClipNum(newClipName), cameFromClient);
            }
        }

        // error3 marks requests whose range differs from the default 25 and whose object exists;
        // such requests skip the once-per-frame limit.
        bool error3 = false;
        if (maxDistance != 25 && playfieldObject != null)
        {
            error3 = true;
        }

        bool playedThis = false;
        // soundList holds names played since the last AudioHandlerLateUpdate, so a match means
        // this name already played in the current window.
        for (int i = 0; i < soundList.Count; i++)
        {
            if (soundList[i] == clipName)
            {
                playedThis = true;
                break;
            }
        }

        bool playedLot = true;
        // Drops a repeat within the frame unless error3 is set. Example: two "FireHit" calls in
        // one frame play once, while two "ConveyorBelt" calls (range 18) both pass here and face
        // only the later checks.
        if ((playedThis || !playedLot) && !error3)
        {
            return;
        }

        bool playThisSound = true;
        bool foundItPlaying = false;
        for (int i = 0; i < soundsPlaying.Count; i++)
        {
            if (soundsPlaying[i] == clipName)
            {
                foundItPlaying = true;
                break;
            }
        }

        // For names flagged delayBeforeOthersCanPlay: if the name is in soundsPlaying and this
        // object has a matching helper with fadeOut -1, the request is dropped. A copy that is
        // fading out does not block a restart.
        if (delayBeforeOthersCanPlay && foundItPlaying)
        {
            for (int i = 0; i < gc.soundHelperList.Count; i++)
            {
                if (gc.soundHelperList[i].playfieldObject == playfieldObject &&
                    gc.soundHelperList[i].clipName == clipName && gc.soundHelperList[i].fadeOut == -1f)
                {
                    playThisSound = false;
                }
            }
        }

        // With uselessThing above 0, the request is dropped if this object has an unfaded helper
        // of this name whose stored delayBeforeOthersCanPlay is above 0.
        if (uselessThing > 0f)
        {
            for (int i = 0; i < gc.soundHelperList.Count; i++)
            {
                if (gc.soundHelperList[i].playfieldObject == playfieldObject &&
                    gc.soundHelperList[i].clipName == clipName && gc.soundHelperList[i].fadeOut == -1f &&
                    gc.soundHelperList[i].delayBeforeOthersCanPlay > 0f)
                {
                    playThisSound = false;
                }
            }
        }

        // gc.stopThreeDSounds silences every positional sound; only twoDSound requests get
        // through.
        if (!twoDSound && gc.stopThreeDSounds)
        {
            playThisSound = false;
        }

        // A null object stops here, before PlayClipAt reads its tr.position.
        if (playfieldObject == null)
        {
            playThisSound = false;
        }

        if (!playThisSound)
        {
            return;
        }

        // Recorded in all three lists before the clip lookup, so if the lookup throws the name
        // still counts as played and playing.
        soundList.Add(clipName);
        soundsPlaying.Add(clipName);
        soundsPlayingRecently.Add(clipName);
        // With file loading, a name whose file has not arrived or failed has no key, and the empty
        // catch drops that sound silently. Without file loading, the lookup throws
        // KeyNotFoundException to the caller for any newClipName not in audioClipDic.
        if (readInFiles)
        {
            try
            {
                PlayClipAt(audioClipDic[newClipName], clipName, newClipName, playfieldObject.tr.position, pitch,
                    vol, volWithMusicSlider, cancelSameSound, twoDSound, noSlowdown, uselessThing, looping, stopOnDeath,
                    playOnEnd, playOnStop, maxDistance, playfieldObject, musicEffect);
            }
            catch
            {
            }
        }
        else
        {
            PlayClipAt(audioClipDic[newClipName], clipName, newClipName, playfieldObject.tr.position, pitch, vol,
                volWithMusicSlider, cancelSameSound, twoDSound, noSlowdown, uselessThing, looping, stopOnDeath,
                playOnEnd, playOnStop, maxDistance, playfieldObject, musicEffect);
        }
    }

    /// <summary>
    /// Linear search of audioClipList. A name not in it returns 0, the same number as the first
    /// entry.
    /// </summary>
    public int FindClipNum(string clipName)
    {
        for (int i = 0; i < audioClipList.Count; i++)
        {
            if (clipName == audioClipList[i])
            {
                return i;
            }
        }

        return 0;
    }

    /// <summary>
    /// Direct index into audioClipList; a number outside 0 to Count - 1 throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    public string FindClipName(int clipNum)
    {
        return audioClipList[clipNum];
    }

    /// <summary>
    /// Loads &lt;clipName&gt;.wav as a 2D streamed clip, adds it to the session music dictionary
    /// and queues its name once in musicTracks. On an error nothing is added. Dictionary.Add throws
    /// if the name is already a key.
    /// </summary>
    private IEnumerator LoadMusicFile(string clipName)
    {
        string pathBeginning =
            Application.dataPath.Substring(0, Application.dataPath.LastIndexOf("/"));
        WWW www = new WWW("file://" + pathBeginning + "/" + clipName + ".wav");
        // The coroutine resumes on a later frame, once the WWW request has finished or failed.
        yield return www;
        if (www.error == null || www.error == "")
        {
            AudioClip clip = www.GetAudioClip(false, true, AudioType.WAV);
            gc.sessionDataBig.musicTrackDic.Add(clipName, clip);
            if (!musicTracks.Contains(clipName))
            {
                musicTracks.Add(clipName);
            }
        }
    }

    /// <summary>
    /// Loads one sound effect as a 3D, non-streamed clip and appends it to audioClipDic and
    /// audioClipList together, so list indices follow load completion order. A failed load adds
    /// nothing. Dictionary.Add throws if the name is already a key.
    /// </summary>
    private IEnumerator LoadFile(string clipName)
    {
        string pathBeginning =
            Application.dataPath.Substring(0, Application.dataPath.LastIndexOf("/"));
        WWW www = new WWW("file://" + pathBeginning + "/" + clipName + ".wav");
        yield return www;
        if (www.error == null || www.error == "")
        {
            AudioClip clip = www.GetAudioClip(true, false, AudioType.WAV);
            audioClipDic.Add(clipName, clip);
            audioClipList.Add(clipName);
        }
    }

    /// <summary>
    /// Plays a .wav straight from disk at a position through the threeDSounds group, then recycles
    /// the helper once the clip's length has passed.
    /// </summary>
    private IEnumerator PlayFile(string clipName, Vector3 pos, float pitch, float vol, float preSettingsVol,
        bool cancelSameSound, bool twoDSound, bool noSlowdown, float delayBeforeOthersCanPlay, bool looping,
        bool stopOnDeath, string playOnEnd, string playOnStop, int maxDistance, PlayfieldObject playfieldObject, bool musicEffect)
    {
        string pathBeginning =
            Application.dataPath.Substring(0, Application.dataPath.LastIndexOf("/"));
        WWW www = new WWW("file://" + pathBeginning + "/" + clipName + ".wav");
        yield return www;
        if (www.error == null || www.error == "")
        {
            SoundHelper soundHelper = soundHelperPrefab.Spawn(pos);
            AudioClip newAudioClip = www.GetAudioClip(true, false, AudioType.WAV);
            soundHelper.audioSource.outputAudioMixerGroup = threeDSounds;
            soundHelper.audioSource.clip = newAudioClip;
            soundHelper.audioSource.Play();
            // WaitForSeconds uses scaled time, so at time scale 0 this wait does not end.
            yield return new WaitForSeconds(newAudioClip.length);
            if (!soundHelper.destroying)
            {
                soundHelper.go.Recycle();
            }
        }
    }

    /// <summary>
    /// Spawns a SoundHelper at the possibly adjusted position, copies every setting onto it and its
    /// audioSource, and starts playback. The fields Stop, Fade and Play's checks read (clipName,
    /// playfieldObject, fadeOut tests, delayBeforeOthersCanPlay, clipLength) come from here, so a
    /// new per-sound setting must be copied here for those methods to see it.
    /// </summary>
    public void PlayClipAt(AudioClip clip, string clipName, string realClipName, Vector3 pos, float pitch, float vol,
        float preSettingsVol, bool cancelSameSound, bool twoDSound, bool noSlowdown, float delayBeforeOthersCanPlay,
        bool looping, bool stopOnDeath, string playOnEnd, string playOnStop, int maxDistance,
        PlayfieldObject playfieldObject, bool musicEffect)
    {
        // Two-player split screen: when the sound is nearer player 2, its offset from player 2 is
        // reapplied around player 1, so its distance from playerAgent equals its distance from the
        // nearer player. Example: player 1 at (0,0), player 2 at (50,0), sound at (52,3): it moves
        // to (2,3,0). The moved position always has z 0.
        if (gc.splitScreen)
        {
            if (gc.coopMode)
            {
                float distance = Vector3.Distance(gc.playerAgent.tr.position, pos);
                if (Vector3.Distance(gc.playerAgent2.tr.position, pos) < distance)
                {
                    float xDif = pos.x - gc.playerAgent2.tr.position.x;
                    float yDif = pos.y - gc.playerAgent2.tr.position.y;
                    pos = new Vector3(gc.playerAgent.tr.position.x + xDif, gc.playerAgent.tr.position.y + yDif, 0f);
                }
            }
            else if (gc.fourPlayerMode)
            {
                // Four-player split screen: finds the nearest of the four players, keeping player
                // 1 on ties, and moves the sound with the same offset transfer only when another
                // player is strictly nearer.
                Agent closestPlayer = gc.playerAgent;
                float distance2 = Vector3.Distance(gc.playerAgent.tr.position, pos);
                float shortestDistance = distance2;
                float distance3 = Vector3.Distance(gc.playerAgent2.tr.position, pos);
                if (distance3 < shortestDistance)
                {
                    shortestDistance = distance3;
                    closestPlayer = gc.playerAgent2;
                }

                float distance4 = Vector3.Distance(gc.playerAgent3.tr.position, pos);
                if (distance4 < shortestDistance)
                {
                    shortestDistance = distance4;
                    closestPlayer = gc.playerAgent3;
                }

                float distance5 = Vector3.Distance(gc.playerAgent4.tr.position, pos);
                if (distance5 < shortestDistance)
                {
                    shortestDistance = distance5;
                    closestPlayer = gc.playerAgent4;
                }

                if (shortestDistance < distance2)
                {
                    float xDif = pos.x - closestPlayer.tr.position.x;
                    float yDif = pos.y - closestPlayer.tr.position.y;
                    pos = new Vector3(gc.playerAgent.tr.position.x + xDif, gc.playerAgent.tr.position.y + yDif, 0f);
                }
            }
        }

        if (gc.streamingWorld)
        {
            // Shifts z by (y - 1.28) times 0.001. Example: y 2.28 adds 0.001 to z, and y 1.28
            // leaves z unchanged.
            pos = new Vector3(pos.x, pos.y, pos.z + (pos.y - 1.28f) * 100f / 100000f);
        }

        SoundHelper soundHelper = soundHelperPrefab.Spawn(pos);
        soundHelper.DoEnable();
        soundHelper.audioSource.clip = clip;
        // originalPitch keeps the pitch from Play, before the slow-motion scaling below.
        soundHelper.originalPitch = pitch;
        soundHelper.twoDSound = twoDSound;
        soundHelper.noSlowdown = noSlowdown;
        soundHelper.clipName = clipName;
        soundHelper.realClipName = realClipName;
        soundHelper.playfieldObject = playfieldObject;
        soundHelper.looping = looping;
        soundHelper.stopOnDeath = stopOnDeath;
        soundHelper.playOnEnd = playOnEnd;
        soundHelper.playOnStop = playOnStop;
        // Receives the float uselessThing from Play (0 for most names), which Play's uselessThing
        // check reads back from the helper.
        soundHelper.delayBeforeOthersCanPlay = delayBeforeOthersCanPlay;
        soundHelper.audioSource.maxDistance = maxDistance;
        // With a null clip, clipLength is not written and keeps the value the spawned helper
        // already had.
        if (clip != null)
        {
            soundHelper.clipLength = clip.length;
        }

        if (twoDSound)
        {
            soundHelper.audioSource.outputAudioMixerGroup = twoDSounds;
        }
        else
        {
            soundHelper.audioSource.outputAudioMixerGroup = threeDSounds;
        }

        // A 3D sound without noSlowdown is lowered in proportion to the time scale when it lies
        // above 0 and below 0.8. Example: pitch 0.95 at time scale 0.5 plays at 0.475; at 0.8 or
        // above, or exactly 0, the pitch is unchanged.
        if (!twoDSound && !noSlowdown && Time.timeScale > 0f && Time.timeScale < 0.8f)
        {
            pitch *= Time.timeScale;
        }

        soundHelper.audioSource.pitch = pitch;
        // vol arrives slider-scaled and squared; originalVol gets the same value and
        // preSettingsVol the unscaled one.
        soundHelper.audioSource.volume = vol;
        soundHelper.originalVol = vol;
        soundHelper.preSettingsVol = preSettingsVol;
        soundHelper.musicEffect = musicEffect;
        // spatialBlend 0 is fully 2D and 1 fully 3D, matching the mixer group chosen above.
        if (twoDSound)
        {
            soundHelper.audioSource.spatialBlend = 0f;
        }
        else
        {
            soundHelper.audioSource.spatialBlend = 1f;
        }

        soundHelper.audioSource.Play();
        // For a chained sound, playOnEndTime is one frame short of the clip length;
        // AccountForFreezeFrames shortens it further after freezes.
        if (playOnEnd != "")
        {
            soundHelper.playOnEndTime = soundHelper.clipLength - Time.deltaTime;
        }

        if (looping)
        {
            soundHelper.audioSource.loop = true;
        }
        else
        {
            soundHelper.audioSource.loop = false;
        }

        // At time scale 0 a coroutine watches the source and recycles the helper once it stops
        // playing. A looping source keeps it waiting until something else stops the sound.
        if (Time.timeScale == 0f)
        {
            StartCoroutine(PlayClipAt2(soundHelper));
        }
    }

    /// <summary>
    /// Checks isPlaying once per frame; yield return null still advances at time scale 0, unlike
    /// WaitForSeconds.
    /// </summary>
    private IEnumerator PlayClipAt2(SoundHelper soundHelper)
    {
        while (soundHelper.audioSource.isPlaying)
        {
            yield return null;
        }

        // Uses gameObject.Recycle and skips the call when the helper's destroying flag is set,
        // like the other stop paths.
        if (!soundHelper.destroying)
        {
            soundHelper.gameObject.Recycle();
        }
    }

    /// <summary>
    /// Closes the per-frame window by clearing soundList, the once-per-frame limit in Play, and
    /// preventPlaying. Nothing else in this class clears them, so without a call each frame every
    /// name lacking error3 plays only once and blocked names stay blocked. It must run after the
    /// frame's Play calls.
    /// </summary>
    public void AudioHandlerLateUpdate()
    {
        soundList.Clear();
        preventPlaying.Clear();
    }
}
