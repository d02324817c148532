// Stand-in for Vectrosity's VectorLine: the game only keeps a list of them (QuestSlotBig.questLines), no line is drawn.
namespace Vectrosity
{
	public partial class VectorLine
	{
	}
}
