using UnityEngine;
using UnityEngine.UI;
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

	// from Catalan to English: a label is switched, an empty one (an input field's text) stays empty
	[Fact]
	public void initswitcheslabelsandleavesemptyones()
	{
		Text label = new GameObject("label").AddComponent<Text>(), empty = new GameObject("empty").AddComponent<Text>();
		label.text = "Cancel·la";
		language.oldlang = "cl";
		language.newlang = "en";
		language.init();
		language.oldlang = language.newlang = "fr";
		Assert.Equal("Cancel", label.text);
		Assert.Equal("", empty.text);
	}
}
