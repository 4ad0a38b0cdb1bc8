// Stand-in for Loxodon.Framework.Asynchronous's await adapters for Unity's async operations: `await request.SendWebRequest()` gives the UnityWebRequest, `await new WaitForEndOfFrame()` resumes at the end of a frame.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Networking;

namespace Loxodon.Framework.Asynchronous
{
	public static class AwaiterExtensions
	{
		public static UnityWebRequestAwaiter GetAwaiter(this UnityWebRequestAsyncOperation operation) => new UnityWebRequestAwaiter(operation);

		public static YieldInstructionAwaiter GetAwaiter(this YieldInstruction instruction) => new YieldInstructionAwaiter(instruction);
	}

	// The continuation runs on the frame thread when the request finishes.
	public readonly struct UnityWebRequestAwaiter : ICriticalNotifyCompletion
	{
		readonly UnityWebRequestAsyncOperation m_Operation;

		public UnityWebRequestAwaiter(UnityWebRequestAsyncOperation operation) { m_Operation = operation; }

		public bool IsCompleted => m_Operation.isDone;
		public UnityWebRequest GetResult() => m_Operation.webRequest;
		public void OnCompleted(Action continuation) { m_Operation.completed += _ => continuation(); }
		public void UnsafeOnCompleted(Action continuation) { OnCompleted(continuation); }
	}

	// Waits for the instruction as a coroutine would, then continues on the frame thread.
	public readonly struct YieldInstructionAwaiter : ICriticalNotifyCompletion
	{
		readonly YieldInstruction m_Instruction;

		public YieldInstructionAwaiter(YieldInstruction instruction) { m_Instruction = instruction; }

		public bool IsCompleted => m_Instruction is AsyncOperation op && op.isDone;
		public void GetResult() { }
		public void OnCompleted(Action continuation) { EngineLoop.StartDetached(WaitThen(m_Instruction, continuation)); }
		public void UnsafeOnCompleted(Action continuation) { OnCompleted(continuation); }

		static IEnumerator WaitThen(YieldInstruction instruction, Action continuation)
		{
			yield return instruction;
			continuation();
		}
	}
}
