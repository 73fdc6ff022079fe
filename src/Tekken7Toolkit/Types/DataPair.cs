/*
 * Holds a key and a value that only its constructor sets.
 */
namespace Tekken7Toolkit.Types
{
    public class DataPair<TKey, TValue>
    {
        public TKey Key { get; private set; }
        public TValue Value { get; private set; }

        public DataPair(TKey key, TValue value)
        {
            Key = key;
            Value = value;
        }
    }
}
