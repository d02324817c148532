using Light2D;
using Pathfinding;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// The agent prefab: the components Agent.Awake takes from its own object and the child
/// hierarchy it finds by index and name (Agent.cs): child 0 the sprite container (its child 0
/// "AgentSprite", the hitbox with the body parts, colliders, light and whole-body sprite; then
/// the weapons), child 1 the interaction helper, child 2 the item collider, then the detectors,
/// mouse boxes and helpers. The same build serves NPCs, players and object agents (an agent
/// named "ObjectAgent" skips its children).
/// </summary>
public static class AgentPrefab
{
	public static GameObject Create(string name)
	{
		GameObject agentObject = EngineHost.CreatePrefab(name);
		agentObject.tag = "Agent";
		Transform tr = agentObject.transform;
		// The body slows by its drag: walking (Movement.Walk) pushes it up to the walk speed, and
		// belts and knockbacks push it on top of that.
		agentObject.AddComponent<Rigidbody2D>().drag = 10f;
		CircleCollider2D agentCollider = agentObject.AddComponent<CircleCollider2D>();
		agentCollider.radius = 0.24f;
		agentObject.AddComponent<NetworkIdentity>();

		// Child 0: the sprite container, with the hitbox (and the body parts) as its child 0.
		Transform sprites = Build.Obj("AgentSprites", tr).transform;
		GameObject hitbox = Build.Obj("AgentSprite", sprites);
		hitbox.tag = "AgentSprite";
		// The sprite's trigger box: interaction helpers, bullets and danger zones find the agent by it.
		hitbox.AddComponent<BoxCollider2D>().isTrigger = true;
		AgentHitbox agentHitbox = hitbox.AddComponent<AgentHitbox>();
		hitbox.AddComponent<Animator>();
		agentHitbox.headAnim = Part(hitbox.transform, "Head").AddComponent<Animator>();
		agentHitbox.bodyAnim = Part(hitbox.transform, "Body").AddComponent<Animator>();
		agentHitbox.armsAnim = Part(hitbox.transform, "Arms").AddComponent<Animator>();
		agentHitbox.legsAnim = Part(hitbox.transform, "Legs").AddComponent<Animator>();
		agentHitbox.bodyH = agentHitbox.bodyAnim.gameObject.GetComponent<tk2dSprite>();
		agentHitbox.shadow = Part(hitbox.transform, "Shadow").GetComponent<tk2dSprite>();
		agentHitbox.shadowGO = agentHitbox.shadow.gameObject;
		agentHitbox.attachmentImage = Part(hitbox.transform, "Attachment").GetComponent<tk2dSprite>();
		agentHitbox.footwear1 = Part(hitbox.transform, "Footwear1").GetComponent<tk2dSprite>();
		agentHitbox.footwear2 = Part(hitbox.transform, "Footwear2").GetComponent<tk2dSprite>();
		Transform colliders = Build.Obj("AgentHitboxColliders", hitbox.transform).transform;
		BodyCollider(colliders, "AgentColliderNormal", true);
		BodyCollider(colliders, "AgentColliderDead", false);
		Build.Obj("RogueLight", hitbox.transform).AddComponent<LightSprite>();
		GameObject wholeBody = Build.Obj("WholeBody", hitbox.transform);
		wholeBody.AddComponent<WholeBody>();
		agentHitbox.wholeBodyAnim = wholeBody.AddComponent<Animator>();
		Transform wholeBodyContainer = Build.Obj("WholeBodyContainer", wholeBody.transform).transform;
		Part(wholeBodyContainer, "WholeBodyHead");
		agentHitbox.footwear1WB = Part(wholeBodyContainer, "Footwear1WB").GetComponent<tk2dSprite>();
		agentHitbox.footwear2WB = Part(wholeBodyContainer, "Footwear2WB").GetComponent<tk2dSprite>();
		agentHitbox.eyesWBGO = Part(wholeBodyContainer, "EyesWB");
		hitbox.AddComponent<ObjectSprite>();
		Build.Obj("DepthMask", sprites);
		Part(sprites, "PlayerIdentifier").SetActive(false);
		// The weapons turn with the agent inside the sprite container.
		GameObject melee = Build.Obj("MeleeContainer", sprites);
		Transform melee2 = Build.Obj("MeleeContainer2", melee.transform).transform;
		Melee meleeScript = melee.AddComponent<Melee>();
		GameObject gun = Build.Obj("GunContainer", sprites);
		Transform gun2 = Build.Obj("GunContainer2", gun.transform).transform;
		Part(gun2, "Gun").AddComponent<MeshRenderer>();
		Gun gunScript = gun.AddComponent<Gun>();
		// The arm and weapon sprites (a size change or a death moves them to other layers).
		meleeScript.meleeSprite = Part(melee2, "MeleeSprite").GetComponent<tk2dSprite>();
		meleeScript.arm1Sprite = Part(melee2, "Arm1").GetComponent<tk2dSprite>();
		meleeScript.arm2Sprite = Part(melee2, "Arm2").GetComponent<tk2dSprite>();
		meleeScript.realArm2 = meleeScript.arm2Sprite;
		gunScript.arm1Sprite = Part(gun2, "Arm1").GetComponent<tk2dSprite>();
		gunScript.arm2Sprite = Part(gun2, "Arm2").GetComponent<tk2dSprite>();

		// Child 1: what the agent can interact with; child 2: what picks up items.
		GameObject interaction = Build.Obj("InteractionHelper", tr);
		interaction.AddComponent<BoxCollider2D>().isTrigger = true;
		interaction.AddComponent<InteractionHelper>();
		GameObject itemCollider = Build.Obj("AgentItemCollider", tr);
		itemCollider.AddComponent<BoxCollider2D>().isTrigger = true;
		itemCollider.AddComponent<Rigidbody2D>().isKinematic = true;

		GameObject dangerDetector = Build.Obj("DangerDetector", tr);
		dangerDetector.AddComponent<CircleCollider2D>().isTrigger = true;
		GameObject wallDestroyDetector = Build.Obj("WallDestroyDetector", tr);
		wallDestroyDetector.AddComponent<CircleCollider2D>().isTrigger = true;
		wallDestroyDetector.AddComponent<WallDestroyDetector>();
		Transform mouseBox = Build.Obj("MouseBox", tr).transform;
		MouseBox(mouseBox, "MouseBoxNormal");
		MouseBox(mouseBox, "MouseBoxDead");
		Build.Obj("AgentHelper", tr);
		Build.Obj("AgentSecurityBeams", tr, false);

		// The agent's own components, in the order Agent.Awake takes them.
		agentObject.AddComponent<ObjectMultAgent>();
		agentObject.AddComponent<ObjectMult>();
		agentObject.AddComponent<ObjectMultExtra>();
		agentObject.AddComponent<ObjectMultExtraVars>();
		agentObject.AddComponent<NetworkVisibility2>();
		Agent agent = agentObject.AddComponent<Agent>();
		// The pop-up over the target of the agent's special ability: its icon is child 0.
		agent.specialAbilityIndicator = Build.Child<SpecialAbilityIndicator>(tr, "SpecialAbilityIndicator");
		agent.specialAbilityIndicator.gameObject.AddComponent<Animator>();
		Build.Child<UnityEngine.UI.Image>(agent.specialAbilityIndicator.transform, "Icon");
		agentObject.AddComponent<StatusEffects>();
		agentObject.AddComponent<Relationships>();
		agentObject.AddComponent<InvDatabase>();
		agentObject.AddComponent<Movement>();
		agentObject.AddComponent<SkillPoints>();
		agentObject.AddComponent<AgentSecurityBeams>();
		agentObject.AddComponent<Brain>();
		agentObject.AddComponent<BrainUpdate>();
		agentObject.AddComponent<Combat>();
		agentObject.AddComponent<GoalDetails>();
		agentObject.AddComponent<PathfindingAI>();
		// A fire's tag (1, SpawnerMain.SpawnFire) costs a path what a major danger's penalty does: walkers go round fires.
		agentObject.AddComponent<Seeker>().tagPenalties[1] = 100000;
		agentObject.AddComponent<SimpleSmoothModifier>();
		// A shop's stock (Agent.specialInvDatabase), kept apart from the agent's own inventory.
		agent.specialInvDatabase = Build.Child<InvDatabase>(tr, "SpecialInvDatabase");
		return agentObject;
	}

	/// <summary>
	/// A body part: a child with a blank sprite.
	/// </summary>
	private static GameObject Part(Transform parent, string name)
	{
		GameObject part = Build.Obj(name, parent);
		part.AddComponent<tk2dSprite>();
		return part;
	}

	private static void BodyCollider(Transform parent, string name, bool active)
	{
		GameObject colliderObject = Build.Obj(name, parent, active);
		colliderObject.AddComponent<BoxCollider2D>();
		colliderObject.AddComponent<Rigidbody2D>().isKinematic = true;
	}

	private static void MouseBox(Transform parent, string name)
	{
		GameObject box = Build.Obj(name, parent);
		box.AddComponent<BoxCollider2D>().isTrigger = true;
		box.AddComponent<Rigidbody2D>().isKinematic = true;
		box.AddComponent<AgentMouseBox>();
	}
}
