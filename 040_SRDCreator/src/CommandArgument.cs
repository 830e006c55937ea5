using System.Collections.Specialized;
using System.Text.RegularExpressions;

namespace SRDCreator
{
    /// <summary>
    /// Command-line parameters in the forms {-,/,--}param{ ,=,:}((",')value(",')); a switch with
    /// no value gets "true". Names are not case sensitive.
    /// </summary>
    public class CommandArgument
    {
        private StringDictionary Parameters;

        public CommandArgument(string[] Args)
        {
            Parameters = new StringDictionary();
            // At most three pieces, so only the first '=' or ':' splits off the value.
            // "-path=C:\x" gives "", "path", "C:\x"; "/flag" gives "", "flag"; a bare "value"
            // stays one piece.
            Regex Splitter = new Regex(@"^-{1,2}|^/|=|:", RegexOptions.IgnoreCase | RegexOptions.Compiled);
            // Strips at most one leading and one trailing quote: "'abc'" gives abc.
            Regex Remover = new Regex(@"^['""]?(.*?)['""]?$", RegexOptions.IgnoreCase | RegexOptions.Compiled);
            string Parameter = null;
            string[] Parts;

            foreach (string Txt in Args)
            {
                Parts = Splitter.Split(Txt, 3);
                switch (Parts.Length)
                {
                    // A value for the parameter before it.
                    case 1:
                        if (Parameter != null)
                        {
                            // The first value given for a name wins and later repeats are dropped.
                            // StringDictionary keys ignore case.
                            if (!Parameters.ContainsKey(Parameter))
                            {
                                Parts[0] = Remover.Replace(Parts[0], "$1");
                                Parameters.Add(Parameter, Parts[0]);
                            }
                            Parameter = null;
                        }
                        break;

                    // A parameter alone.
                    case 2:
                        // The switch before this one got no value, so it counts as "true".
                        if (Parameter != null && !Parameters.ContainsKey(Parameter))
                        {
                            Parameters.Add(Parameter, "true");
                        }
                        Parameter = Parts[1];
                        break;

                    // A parameter with its value enclosed.
                    case 3:
                        if (Parameter != null && !Parameters.ContainsKey(Parameter))
                        {
                            Parameters.Add(Parameter, "true");
                        }
                        Parameter = Parts[1];
                        if (!Parameters.ContainsKey(Parameter))
                        {
                            Parts[2] = Remover.Replace(Parts[2], "$1");
                            Parameters.Add(Parameter, Parts[2]);
                        }
                        Parameter = null;
                        break;
                }
            }

            // A switch at the end of the arguments has nothing after it, so it is set to "true".
            if (Parameter != null && !Parameters.ContainsKey(Parameter))
            {
                Parameters.Add(Parameter, "true");
            }
        }

        /// <summary>The value of a parameter, or null when it was not given.</summary>
        public string this[string Param]
        {
            get { return Parameters[Param]; }
        }
    }
}
