/// <summary>
/// How one agent feels about another, from best to worst. The order matches the numbers the
/// network sends for SetRel (Aligned 0 ... Hateful 6); "Hateful" text maps to Hostile.
/// Nuetral is the same value as Neutral.
/// </summary>
public enum relStatus
{
	Aligned,
	Loyal,
	Friendly,
	Submissive,
	Neutral,
	Annoyed,
	Hostile,
	Nuetral = Neutral
}
