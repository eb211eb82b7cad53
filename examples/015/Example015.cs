// Runs part 015's conversion on the Visual Studio stand-in: copies the sample version-1 project to
// a scratch folder beside the program, hands the stand-in to the converter as its DTE and converts
// the copy, printing the converter's log.
using System;
using System.IO;
using XtraConverter;

public class Example015 : Converter {
	public static void Main() {
		string output = AppDomain.CurrentDomain.BaseDirectory, scratch = Path.Combine(output, "Scratch");
		if(Directory.Exists(scratch)) Directory.Delete(scratch, true);
		Directory.CreateDirectory(scratch);
		foreach(string file in Directory.GetFiles(Path.Combine(output, "Sample"))) File.Copy(file, Path.Combine(scratch, Path.GetFileName(file)));
		Example015 converter = new Example015();
		converter.dte = new VsAutomation.VsDte();
		// "/71" names the Visual Studio version, so no automation server is looked up.
		converter.Execute(new string[] { Path.Combine(scratch, "Sample.csproj"), "/71" });
	}
}
