// Stand-in for Google2u's IGoogle2uRow: the row interface the generated spreadsheet row classes implement.
namespace Google2u
{
	public partial interface IGoogle2uRow
	{
		int Length { get; }

		string this[int i] { get; }

		string GetStringDataByIndex(int index);

		string GetStringData(string colID);
	}
}
