// Stand-in for the publisher's config reader (AMConfigsParser), a working replacement: it reads the
// game's JSON config, Assets/StreamingAssets/am_config.json under Application.dataPath, once.
using System;
using System.IO;
using System.Text.Json;
using UnityEngine;

namespace AMConfigsParser
{
	public class AMProjectInfo
	{
		public string[] availableLanguages = new string[0];
	}

	public class AMBuildParams
	{
		public bool hasBanner;
		public string build_type = "";
		public string[] language = new string[0];
		public bool unlock;
	}

	public static class AMBuildParamsInside
	{
		public static bool unlock;
	}

	public static class AMParseJsonConfig
	{
		class Config
		{
			public AMProjectInfo projectInfo = new AMProjectInfo ();
			public AMBuildParams buildParams = new AMBuildParams ();
		}

		static Config config;

		/// <summary>Reads the config if it has not been read, then calls back.</summary>
		public static void isParseEnd (Action callback)
		{
			if (config == null) {
				string path = Path.Combine (Application.dataPath, "StreamingAssets", "am_config.json");
				config = JsonSerializer.Deserialize<Config> (File.ReadAllText (path), new JsonSerializerOptions { IncludeFields = true });
				AMBuildParamsInside.unlock = config.buildParams.unlock;
			}
			callback ();
		}

		public static AMProjectInfo GetAMProjectInfo () { return config.projectInfo; }
		public static AMBuildParams GetAMBuildParams () { return config.buildParams; }
	}
}
