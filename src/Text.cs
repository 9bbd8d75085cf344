using System.Linq;

namespace Pelvato
{
	/// <summary>
	/// Each character is 6 units wide and each line 10 units high.
	/// </summary>
	public class Text : Obj
	{
		public string text = "";

		public float width { get { return text.Split('\n').Max(l => l.Length) * 6; } }
		public float height { get { return text.Split('\n').Length * 10; } }

		/// <summary>
		/// Breaks the lines, at a space where there is one, so that none is wider than w.
		/// </summary>
		public void SplitString(float w)
		{
			int n = (int)(w / 6);
			System.Collections.Generic.List<string> lines = new System.Collections.Generic.List<string>();
			foreach(string line in text.Split('\n'))
			{
				string rest = line;
				while(rest.Length > n)
				{
					int cut = rest.LastIndexOf(' ', n);
					if(cut <= 0) cut = n;
					lines.Add(rest.Substring(0, cut));
					rest = rest.Substring(cut).TrimStart();
				}
				lines.Add(rest);
			}
			text = string.Join("\n", lines);
		}
	}
}
