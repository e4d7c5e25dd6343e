// Stand-in for Firebase Analytics' Parameter: a named string or number of an event.
namespace Firebase.Analytics
{
    public class Parameter
    {
        public Parameter(string parameterName, string parameterValue)
        {
            Name = parameterName;
            Value = parameterValue;
        }

        public Parameter(string parameterName, long parameterValue)
        {
            Name = parameterName;
            Value = parameterValue;
        }

        internal string Name { get; private set; }
        internal object Value { get; private set; }
    }
}
