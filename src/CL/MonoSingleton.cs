namespace CL
{
	/// <summary>
	/// The CL name of QFramework's MonoSingleton: the same single Instance per T.
	/// </summary>
	public abstract class MonoSingleton<T> : QFramework.MonoSingleton<T> where T : QFramework.MonoSingleton<T>
	{
	}
}
