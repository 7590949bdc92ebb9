using System.Reflection;

// FilePathManager names the product's data folder after this attribute.
[assembly: AssemblyTitle("Cyrevik.V8x1C")]
[assembly: AssemblyProduct("Cyrevik.V8x1C")]
[assembly: AssemblyCompany("Cyrevik")]
