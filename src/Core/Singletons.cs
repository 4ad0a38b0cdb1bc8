/// <summary>
/// The bare names MonoSingleton and Singleton, for files that import both QFramework and CL: the
/// same single Instance per T as QFramework's.
/// </summary>
public abstract class MonoSingleton<T> : QFramework.MonoSingleton<T> where T : QFramework.MonoSingleton<T>
{
}

public abstract class Singleton<T> : QFramework.Singleton<T> where T : QFramework.Singleton<T>
{
}
