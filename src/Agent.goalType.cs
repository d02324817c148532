// Outside Agent, goalType names Agent's nested enum, so Agent.goalType.X and goalType.X are the
// same type everywhere.
global using goalType = Agent.goalType;

public partial class Agent
{
	/// <summary>
	/// The goal an agent's brain is pursuing. GetGoalCode maps the goal names to these.
	/// </summary>
	public enum goalType
	{
		None,
		InitialGoal,
		Battle,
		Flee,
		FleeDanger,
		Tattle,
		Follow,
		Interact,
		WalkToExit,
		DoJob,
		NoiseReact,
		WaitForDangerEnd,
		Patrol,
		CuriousObject,
		Investigate,
		Wander,
		Sleep,
		DoNothing,
		RobotFollow,
		RobotClean,
		Idle,
		Cinematic,
		Guard,
		WanderInOwnedProperty,
		WanderFar,
		Dance,
		Joke,
		ListenToJokeNPC,
		Sit,
		Steal,
		IceSkate,
		Swim,
		Hide,
		FindFire,
		Bite,
		Cannibalize,
		GoGet,
		GetElectionResults,
		CommitArson
	}
}
