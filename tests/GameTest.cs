using System;
using System.Reflection;
using System.Reflection.Emit;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Every test starts as a fresh start of the program would: a reset engine and the static state
/// of the game and of the stand-ins back to their initial values.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected GameTest()
	{
		Engine.Reset();
		foreach (Assembly assembly in new[] { typeof(Ego).Assembly, typeof(Engine).Assembly })
			foreach (Type type in assembly.GetTypes())
			{
				FieldInfo[] fields = type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
				// Engine resets itself. A readonly static may be compiled in as a constant: it is kept, and its
				// type's initializer is not run again (the other statics of such types all start at their defaults).
				if (type.ContainsGenericParameters || type == typeof(Engine))
					continue;
				foreach (FieldInfo field in fields)
					if (!field.IsLiteral && !field.IsInitOnly)
						field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
				if (type.TypeInitializer != null && !Array.Exists(fields, f => f.IsInitOnly))
				{
					// Reflection's Invoke does not run a type initializer again; a direct call does.
					DynamicMethod cctor = new DynamicMethod("cctor", null, Type.EmptyTypes, type.Module, true);
					ILGenerator il = cctor.GetILGenerator();
					il.Emit(OpCodes.Call, type.TypeInitializer);
					il.Emit(OpCodes.Ret);
					((Action)cctor.CreateDelegate(typeof(Action)))();
				}
			}
	}

	/// <summary>No script threw while the engine ran it.</summary>
	public void Dispose()
	{
		Assert.Empty(Engine.Exceptions);
		Engine.Reset();
	}
}
