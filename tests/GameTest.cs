using System;
using System.Reflection;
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
				if (type.ContainsGenericParameters || type == typeof(Engine))
					continue;
				foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!field.IsLiteral && !field.IsInitOnly)
						field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
				type.TypeInitializer?.Invoke(null, null);
			}
	}

	/// <summary>No script threw while the engine ran it.</summary>
	public void Dispose()
	{
		Assert.Empty(Engine.Exceptions);
		Engine.Reset();
	}
}
