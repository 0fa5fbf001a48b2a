/*
 * Registers a resolver with TypeManager for the com/github/dralania/escpos Java package. The
 * resolver turns a JNI class name into a managed Type by searching a mapping table that is built
 * on the first lookup.
 */
using System;
using Android.Runtime;

namespace Java.Interop {
	internal class __TypeRegistrations {

		static string[] package_com_github_dralania_escpos_mappings;
		public static void RegisterPackages ()
		{
			TypeManager.RegisterPackages (
					new[]{"com/github/dralania/escpos"},
					new Converter<string, Type> [] {
						new Converter<string, Type>(lookup_com_github_dralania_escpos_package),
					}
				);
		}
		static Type Lookup (string[] mappings, string javaType)
		{
			var managedType = TypeManager.LookupTypeMapping (mappings, javaType);
			// A null result comes back either when the table has no entry or when Type.GetType
			// cannot resolve the mapped name.
			return managedType == null ? null : Type.GetType (managedType);
		}
		static Type lookup_com_github_dralania_escpos_package (string klass)
		{
			if (package_com_github_dralania_escpos_mappings == null) {
				package_com_github_dralania_escpos_mappings = new string[] {
						"com/github/dralania/escpos/EscPosConst$Justification:Com.Github.Dralania.Escpos.EscPosConstJustification"
				};
			}
			return Lookup (package_com_github_dralania_escpos_mappings, klass);
		}
	}
}
