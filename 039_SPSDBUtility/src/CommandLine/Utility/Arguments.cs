using System;
using System.Text.RegularExpressions;
using System.Collections.Specialized;

namespace CommandLine.Utility
	{
    public class Arguments
        {
        // Constructor:  parses the arguments
        public Arguments(string[] Args)
            {
            Parameters = new StringDictionary(); // where all the arguments stored;
            // Splits at a leading "-", "--" or "/", and at the first "=" or ":". The limit of 3
            // leaves later separators inside the value, so "/p:a:b" gives the value "a:b".
            Regex Splitter = new Regex(@"^-{1,2}|^/|=|:",
                RegexOptions.IgnoreCase | RegexOptions.Compiled);

            // Strips at most one quote character from each end, and the two need not match.
            Regex Remover = new Regex(@"^['""]?(.*?)['""]?$",
                RegexOptions.IgnoreCase | RegexOptions.Compiled);

            // Holds a switch waiting for a value in the next argument. A switch never followed by
            // a value gets "true".
            string Parameter = null;
            string[] Parts;

            // Valid parameters forms:
            // {-,/,--}param{ ,=,:}((",')value(",'))
            // Examples: -param1 value1 --param2 /param3:"Test-:-work"
            //   /param4=happy -param5 '--=nice=--'
            foreach(string Txt in Args)
            {
                // Look for new parameters (-,/ or --) and a
                // possible enclosed value (=,:)
                Parts = (Parameter != null && !Regex.IsMatch(Txt, @"^(-{1,2}|/)"))
                    ? new string[] { Txt }
                    : Splitter.Split(Txt, 3);

                switch(Parts.Length)
                {
                // Found a value (for the last parameter 
                // found (space separator))
                case 1:
                    if(Parameter != null)
                    {
                        // Keys are lowercased by StringDictionary. The first value given wins and
                        // later repeats are dropped.
                        if(!Parameters.ContainsKey(Parameter))
                        {
                            Parts[0] = 
                                Remover.Replace(Parts[0], "$1");

                            Parameters.Add(Parameter, Parts[0]);
                        }
                        Parameter = null;
                    }
                    // else Error: no parameter waiting for a value (skipped)
                    break;

                // Found just a parameter
                case 2:
                    // The last parameter is still waiting. 
                    // With no value, set it to true.
                    if(Parameter != null)
                    {
                        if(!Parameters.ContainsKey(Parameter)) 
                            Parameters.Add(Parameter, "true");
                    }
                    Parameter = Parts[1];
                    break;

                // Parameter with enclosed value
                case 3:
                    // The last parameter is still waiting. 
                    // With no value, set it to true.
                    if(Parameter != null)
                    {
                        if(!Parameters.ContainsKey(Parameter)) 
                            Parameters.Add(Parameter, "true");
                    }

                    Parameter = Parts[1];

                    // Remove possible enclosing characters (",')
                    if(!Parameters.ContainsKey(Parameter))
                    {
                        Parts[2] = Remover.Replace(Parts[2], "$1");
                        Parameters.Add(Parameter, Parts[2]);
                    }

                    Parameter = null;
                    break;
                }
            }
            // In case a parameter is still waiting
            if(Parameter != null)
            {
                if(!Parameters.ContainsKey(Parameter))
                    Parameters.Add(Parameter, "true");
            }
        }
        // Retrieve a parameter value if it exists 
        // (overriding C# indexer property)
        public string this [string Param]
        {
            get
            {
                // Returns null when the parameter was never given.
                return(Parameters[Param]);
            }
        }

        private StringDictionary Parameters;
        }
    }
