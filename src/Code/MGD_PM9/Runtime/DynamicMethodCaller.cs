/*
 * On Awake, emits a small IL method at runtime that takes one float and passes it to TestMethod,
 * then invokes it once with 0.5, which logs the value.
 */
using System;
using System.Reflection.Emit;
using UnityEngine;

public class DynamicMethodCaller : MonoBehaviour
{

    public delegate void DynamicDelegate(float t);

    private void Awake()
    {
        CreateDynamicMethod();
    }

    private void CreateDynamicMethod()
    {

        Type[] parameterTypes = { typeof(float) };
        // A null return type makes the method void. It has no instance parameter, so Invoke is
        // given a null target.
        var target = new System.Reflection.Emit.DynamicMethod("Test", null, parameterTypes);
        ILGenerator generator = target.GetILGenerator();

        generator.Emit(OpCodes.Nop);
        generator.Emit(OpCodes.Ldarg, 0);
        generator.Emit(OpCodes.Call, new Action<float>(TestMethod).Method);
        generator.Emit(OpCodes.Nop);
        generator.Emit(OpCodes.Ret);

        target.Invoke(null, new object[] { 0.5f });
    }

    public static void TestMethod(float t)
    {
        Debug.Log("It was called! " + t);
    }

}
