// The host's entry point: `dotnet run --project example [options] [script]`. Reads one command a
// line from the script file, or from standard input. See README for the options and commands.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

namespace Example
{
	public static class Program
	{
		/// <summary>
		/// Parses every argument before anything runs, then hooks Player's sound and error
		/// callbacks, starts the host with the parsed options, and only then reads commands; it
		/// returns 0 whenever the loop ends.
		/// </summary>
		public static int Main(string[] args)
		{
			Options options = new Options();
			string script = null;
			// Each option reads its value with args[++i], so it consumes the next argument; an
			// option given last with no value throws IndexOutOfRangeException. Any other argument
			// becomes the script path, and the last such argument wins.
			for (int i = 0; i < args.Length; i++)
			{
				switch (args[i])
				{
					case "--data": options.DataFolder = args[++i]; break;
					case "--screen":
						// "--screen 1280x720" gives Width 1280 and Height 720; a value with no 'x'
						// has one part, so size[1] throws.
						string[] size = args[++i].Split('x');
						options.Width = int.Parse(size[0]);
						options.Height = int.Parse(size[1]);
						break;
					case "--language": options.Language = (SystemLanguage)Enum.Parse(typeof(SystemLanguage), args[++i], true); break;
					case "--seed": options.Seed = int.Parse(args[++i], CultureInfo.InvariantCulture); break;
					case "--account":
						string[] account = args[++i].Split(':');
						options.AccountName = account[0];
						// "--account abc:42" gives name "abc" and id "42"; with no colon, as in
						// "abc", the name doubles as the id.
						options.AccountId = account.Length > 1 ? account[1] : account[0];
						break;
					case "--scene": options.Scene = args[++i]; break;
					case "--ad": options.Ad = (UnityEngine.Advertisements.ShowResult)Enum.Parse(typeof(UnityEngine.Advertisements.ShowResult), args[++i], true); break;
					default: script = args[i]; break;
				}
			}
			Player.OnSound = source => Console.WriteLine("[sound] " + (source.clip != null ? source.clip.name : source.name) + (source.mute ? " (muted)" : ""));
			Player.OnError = error => Console.Error.WriteLine("Exception: " + error);
			Host.Start(options);
			TextReader input = script != null ? new StreamReader(script) : Console.In;
			// The "> " prompt appears only when reading typed input: not for a script file, and
			// not when standard input is redirected.
			bool prompt = script == null && !Console.IsInputRedirected;
			string line;
			// QuitRequested is checked before the prompt is written. Prompt always returns true,
			// so it only writes "> " before each read. A null line, meaning end of input, ends the
			// loop.
			while (!Player.QuitRequested && (!prompt || Prompt()) && (line = input.ReadLine()) != null)
			{
				try
				{
					Console.Write(Host.Execute(line));
				}
				catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
				{
					Console.WriteLine("? " + e.Message);
				}
			}
			return 0;
		}

		static bool Prompt()
		{
			Console.Write("> ");
			return true;
		}
	}
}
