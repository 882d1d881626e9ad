// Part of the host: the objects of the Credits scene (build index 4): the credits text in two
// pages (the two parts of Credits.txt, split at its blank line).
using UnityEngine;
using static Example.Scenes.Build;

namespace Example.Scenes
{
	public static class Credits
	{
		public static void Build()
		{
			Services.Create("CreditsMusic");
			string text = Data("Credits.txt").text.Replace("\r", "");
			int split = text.IndexOf("\n\n");
			GameObject go = Obj("Credits");
			Add<GUIText>(go);
			Add<global::Credits>(go, c =>
			{
				c.creditsAsset1 = new TextAsset(text.Substring(0, split));
				c.creditsAsset2 = new TextAsset(text.Substring(split + 2).TrimEnd());
			});
			Add<AutoFontSize>(go, a => a.factor = 30f);
		}
	}
}
