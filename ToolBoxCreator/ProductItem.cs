using System;

namespace ToolBoxCreator
{
	/// <summary>
	/// One toolbox item: the product (app) it belongs to, the component's full type name and the
	/// assembly name without ".dll". Old products are skipped when a platform is processed.
	/// </summary>
	public class ProductItem
	{
		private bool isOldProduct;
		private string appName;
		private string componentName;
		private string assembly;

		public ProductItem(string appName, string componentName, string assembly) : this(false, appName, componentName, assembly)
		{
		}

		public ProductItem(bool isOld, string appName, string componentName, string assembly)
		{
			this.isOldProduct = isOld;
			this.appName = appName;
			this.componentName = componentName;
			this.assembly = assembly;
		}

		public bool IsOldProduct
		{
			get{ return isOldProduct;}
		}
		public string AppName
		{
			get{ return appName;}
		}
		public string ComponentName
		{
			get{ return componentName;}
		}
		public string Assembly
		{
			get{ return assembly;}
		}
	}
}
