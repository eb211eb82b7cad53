using System;

namespace ToolBoxCreator
{
	/// <summary>
	/// A group of products installed together: the toolbox page they go to and the folder that
	/// holds their assemblies.
	/// </summary>
	public class Platform
	{
		private string platformName;
		private string toolBoxPageName;
		private string path;
		private string[] productNames;

		public Platform(string platformName, string toolBoxPageName, string path, params string[] productNames)
		{
			this.platformName = platformName;
			this.toolBoxPageName = toolBoxPageName;
			this.path = path;
			this.productNames = productNames;
		}

		public string PlatformName
		{
			get{ return platformName;}
		}
		public string ToolBoxPageName
		{
			get{ return toolBoxPageName;}
		}
		public string Path
		{
			get{ return path;}
		}
		public string[] ProductNames
		{
			get{ return productNames;}
		}
	}
}
