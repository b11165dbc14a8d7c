using Xunit;

public class languagetests
{
	[Fact]
	public void gettranslationgivesenglishandkeepsunknownkeys()
	{
		language.newlang = "en";
		Assert.Equal("Cancel", language.gettranslation("Annuler"));
		Assert.Equal("pas une clé connue", language.gettranslation("pas une clé connue"));
		language.newlang = "fr";
	}
}
