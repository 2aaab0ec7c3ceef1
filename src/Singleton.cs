/// <summary>
/// One process-wide instance of T, made on first request.
/// </summary>
public class Singleton<T> where T : new()
{
    static private T mInstance;
    static public T Instance()
    {
        if (mInstance == null)
            mInstance = new T();
        return mInstance;
    }
}
