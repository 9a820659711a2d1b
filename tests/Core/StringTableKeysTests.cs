/*
 * Finds every literal key the built code passes to a static GetString and asks the matching string
 * table for it. Only assemblies in the base folder that are the resources assembly or reference it
 * are scanned. Lookups decodes each method's IL into a list of instructions and, at every static
 * GetString call, looks a fixed number of instructions back for an ldstr. Look then asks the table
 * the same way the program would, and the keys that come back missing are gathered into one sorted
 * failure message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Resources;
using NUnit.Framework;

namespace ElveZa.CoreTests
{
	/// <summary>
	/// Every key the built code asks of its string table by a literal (ldstr right before a static GetString(string),
	/// or before the ResourceManager argument of GetString(string, ResourceManager), whose table is named after the
	/// calling assembly) is in that table: the lookup does not answer "key: &lt;not found&gt;".
	/// </summary>
	[TestFixture]
	public class StringTableKeysTests
	{
		/// <summary>
		/// Maps each opcode's Value to its OpCode. A one-byte opcode such as ldstr has its byte as
		/// its value, and a two-byte opcode has 0xFE00 ORed with its second byte.
		/// </summary>
		static readonly Dictionary<short, OpCode> Codes = typeof(OpCodes).GetFields(BindingFlags.Public | BindingFlags.Static)
			.Select(f => (OpCode)f.GetValue(null)).ToDictionary(o => o.Value);

		[Test]
		public void EveryKeyTheCodeAsksForIsInItsStringTable()
		{
			// The simple name of the assembly that holds AcquityResources decides which assemblies
			// are scanned.
			string utilities = typeof(AcquityResources).Assembly.GetName().Name;
			List<string> missing = new List<string>();
			foreach (string path in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory).Where(p => p.EndsWith(".dll") || p.EndsWith(".exe")))
			{
				Assembly assembly;
				// Files that are not .NET assemblies throw BadImageFormatException and are
				// skipped.
				try { assembly = Assembly.Load(AssemblyName.GetAssemblyName(path)); }
				catch (BadImageFormatException) { continue; }
				if (assembly.GetName().Name != utilities && !assembly.GetReferencedAssemblies().Any(n => n.Name == utilities))
					continue;
				Type[] types;
				try { types = assembly.GetTypes(); }
				catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
				foreach (Type type in types)
					foreach (MethodBase method in type.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance).Cast<MethodBase>()
						.Concat(type.GetConstructors(BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance)))
						foreach (KeyValuePair<MethodInfo, string> call in Lookups(method))
						{
							string text = Look(call.Key, call.Value, assembly);
							// Null means the table could not be found at all, and such a call
							// counts as missing too.
							if (text == null || text.EndsWith(": <not found>"))
								missing.Add(assembly.GetName().Name + ": " + call.Key.DeclaringType.FullName + ".GetString(\"" + call.Value + "\")");
						}
			}
			// The same call can appear in many methods, so duplicates are dropped and the list is
			// sorted to keep the message stable.
			missing = missing.Distinct().OrderBy(s => s).ToList();
			Assert.IsEmpty(missing, missing.Count + " keys missing:\n" + string.Join("\n", missing));
		}

		/// <summary>The GetString calls of a method body whose key is a literal.</summary>
		static IEnumerable<KeyValuePair<MethodInfo, string>> Lookups(MethodBase method)
		{
			MethodBody body;
			// A method whose body cannot be read yields no lookups.
			try { body = method.GetMethodBody(); }
			catch (Exception) { yield break; }
			if (body == null)
				yield break;
			byte[] il = body.GetILAsByteArray();
			List<KeyValuePair<OpCode, int>> seen = new List<KeyValuePair<OpCode, int>>();
			for (int i = 0; i < il.Length; )
			{
				// A 0xFE byte starts a two-byte opcode and needs the byte after it to look up the
				// opcode.
				OpCode op = il[i] == 0xFE ? Codes[(short)(0xFE00 | il[i + 1])] : Codes[il[i]];
				i += op.Size;
				// The operand is read from its first 1, 2 or 4 bytes. For 8-byte operands only the
				// low four bytes are read, and only the length matters for those. For a switch,
				// the 4 bytes are the number of targets.
				int operand = op.OperandType == OperandType.InlineNone ? 0 : op.OperandType == OperandType.ShortInlineBrTarget || op.OperandType == OperandType.ShortInlineI || op.OperandType == OperandType.ShortInlineVar ? il[i] : op.OperandType == OperandType.InlineVar ? BitConverter.ToInt16(il, i) : BitConverter.ToInt32(il, i);
				i += op.OperandType == OperandType.InlineNone ? 0 : op.OperandType == OperandType.ShortInlineBrTarget || op.OperandType == OperandType.ShortInlineI || op.OperandType == OperandType.ShortInlineVar ? 1
					: op.OperandType == OperandType.InlineVar ? 2 : op.OperandType == OperandType.InlineI8 || op.OperandType == OperandType.InlineR ? 8
					: op.OperandType == OperandType.InlineSwitch ? 4 + 4 * operand : 4;
				// Every instruction, the call included, is kept so the code can look back from a
				// call.
				seen.Add(new KeyValuePair<OpCode, int>(op, operand));
				// Only call is checked, because a static GetString is never reached through
				// callvirt.
				if (op != OpCodes.Call)
					continue;
				MethodInfo called = null;
				// The generic arguments of the type and the method are passed so that tokens
				// inside generic code resolve; a token that fails to resolve is skipped.
				try { called = method.Module.ResolveMethod(operand, method.DeclaringType.IsGenericType ? method.DeclaringType.GetGenericArguments() : null, method.IsGenericMethod ? method.GetGenericArguments() : null) as MethodInfo; }
				catch (Exception) { }
				if (called == null || called.Name != "GetString" || !called.IsStatic || called.ReturnType != typeof(string))
					continue;
				ParameterInfo[] parameters = called.GetParameters();
				// The call itself is last in seen. For GetString(string) the key must come from
				// the instruction just before the call, which is 2 back. For GetString(string,
				// ResourceManager) it is 3 back, so the manager must be pushed by one instruction.
				// Any other signature gives 0, and the call is skipped.
				int back = parameters.Length == 1 && parameters[0].ParameterType == typeof(string) ? 2
					: parameters.Length == 2 && parameters[0].ParameterType == typeof(string) && parameters[1].ParameterType == typeof(ResourceManager) ? 3 : 0;
				if (back > 0 && seen.Count >= back && seen[seen.Count - back].Key == OpCodes.Ldstr)
					yield return new KeyValuePair<MethodInfo, string>(called, method.Module.ResolveString(seen[seen.Count - back].Value));
			}
		}

		/// <summary>Asks the table as the code does: GetString(key), or the calling assembly's own table.</summary>
		static string Look(MethodInfo getString, string key, Assembly caller)
		{
			// For the two-argument form, the table is named after the calling assembly's simple
			// name and is read from that assembly; a missing table gives null.
			if (getString.GetParameters().Length == 2)
				try { return new ResourceManager(caller.GetName().Name, caller).GetString(key); }
				catch (MissingManifestResourceException) { return null; }
			string text = (string)getString.Invoke(null, new object[] { key });
			MethodInfo initialize = getString.DeclaringType.GetMethod("Initialize", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static, null, new[] { typeof(Assembly) }, null);
			// An empty answer from a type that has an Initialize(Assembly) method is retried once
			// after calling Initialize with the assembly that declares GetString.
			if (text == "" && initialize != null)
			{
				// Where the program loads the table before its first lookup.
				initialize.Invoke(null, new object[] { getString.DeclaringType.Assembly });
				text = (string)getString.Invoke(null, new object[] { key });
			}
			return text;
		}
	}
}
