/*
 * Internal enum of six help keywords, not visible outside its assembly.
 */
namespace DrareLio
{
	enum HelpKeywords
	{
		Browse,
		Fix,
		Edit,
		File,
		Print,
		Share,
	}
}
