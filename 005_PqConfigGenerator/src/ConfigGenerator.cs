using System;
using System.IO;
using System.Collections;
using System.Diagnostics;
using System.Collections.Specialized;
using System.Xml;

namespace PqConfigGenerator
{
  public class ConfigGenerator
  {
    // Total files generated through this class
    private int mTotalFilesGenerated;
    // XML variables file
    private string mXmlVariablesFile;
    // Generic config file
    private string mGenericConfig;

    public ConfigGenerator(string xmlVariablesFile, string genericConfig)
    {
      mTotalFilesGenerated = 0;
      mXmlVariablesFile = xmlVariablesFile;
      mGenericConfig = genericConfig;
    }

    // Read xml variables
    // 
    // configVariables is filled with variables and its values read from
    // xmlVariablesFile
    // xmlVariablesFile is full path of XML file with variable
    // 
    // Throws an exception
    private bool ReadXmlVariables( string xmlVariablesFile, 
                                   ref ListDictionary configVariables )
    {
      ConfigVariable variableInXml = new ConfigVariable();
      bool bIsRootElementFound = false;

      XmlTextReader reader = null;

      try
      {
        reader = new XmlTextReader( xmlVariablesFile );
        // No resolver is set, so external DTDs and entities are not fetched while reading.
        reader.XmlResolver = null;

        while( reader.Read() )
        {
          switch( reader.NodeType )
          { 
            // XML elements exlcude root element, the rest are variables
            case XmlNodeType.Element:
              {
                // It is a variable. Its name is the tag 
                variableInXml.mVariableName = reader.Name;

                // Variable has to have attributes
                if( false == reader.HasAttributes && bIsRootElementFound )
                {
                  // All variables must have attributes
                  return false;
                }

                // These per-attribute flags are reset for every attribute, so UpdateVariable only
                // copies the field that this attribute set.
                ConfigVariable attributesInXml = new ConfigVariable();
                // Iterate through schema to update type, increment and
                // groupCount
                while( reader.MoveToNextAttribute() )
                {
                  bool bType = false;
                  bool bIncrement = false;
                  bool bTotalInGroup = false;

                  switch( reader.Name )
                  {
                    case "Value":
                      bType = true;
                      attributesInXml.mType = VariableType.Value;
                      break;

                    case "Date":
                      bType = true;
                      attributesInXml.mType = VariableType.Date;
                      break;

                    case "String":
                      bType = true;
                      attributesInXml.mType = VariableType.String;
                      break;

                    case "Increment":
                      bIncrement = true;
                      attributesInXml.mIncrement = Convert.ToDouble( reader.Value );
                      break;

                    case "TotalInGroup":
                      bTotalInGroup = true;
                      attributesInXml.mTotalInGroup = Convert.ToInt32( reader.Value );
                      break;

                    // Value, Date or String is a required attribute
                    default:
                      return false;
                  }

                  if( false == UpdateVariable( ref variableInXml,
                                               attributesInXml,
                                               bType,
                                               bIncrement,
                                               bTotalInGroup ) )
                  {
                    return false;
                  }
                }

                bIsRootElementFound = true;
              }
              break;

            // Insert the variable into listdictionary
            case XmlNodeType.Text: 
              {
                string stext = reader.Value.Trim();
                // A text node pairs with the most recent element name, and its value is stored
                // trimmed. An element with attributes but no text is never added.
                configVariables.Add( variableInXml, stext );

                // Initialize again for the next variable
                variableInXml = new ConfigVariable();
              }
              break;
            
            case XmlNodeType.Whitespace: 
              {
              }
              break; 
        
            default: break;
          }
        }
      }
      catch (Exception ex)
      {
        throw ex;
      }
      finally
      {
        // close tha file to clean the mess
        reader.Close();
      }
      return true;
    }

    // Create new config with the modified values
    //
    // configVariables are variable and their values read from an XML file
    // currentFileNumber is the counter so as to apply delta on variable values
    //  read from XML
    // genericConfig is generic config with variable and its existing value
    // specificConfig is the config where all the variables are changed
    // 
    // Throws an exception
    private bool CreateSpecificConfig( ListDictionary configVariables, 
                                       int currentFileNumber,
                                       string genericConfig, 
                                       string specificConfig )
    {
      StreamReader inputTextFile = null;
      StreamWriter outputTextFile = null;

      try
      {
        inputTextFile = new StreamReader( genericConfig );
        // false means an existing output file is overwritten, not appended to.
        outputTextFile = new StreamWriter( specificConfig, false );

        string strline = null;
        ListDictionary changedVariables = new ListDictionary();

        // Calculate and store the changed values in new ListDictionary
        if( false == ChangeVariables( currentFileNumber, 
                                      configVariables, 
                                      ref changedVariables ) )
        {
          return false;
        }

        while( ( strline = inputTextFile.ReadLine() ) != null )
        {
          // Traverse the ListDictionary of changed values
          foreach( DictionaryEntry entry in changedVariables )
          {
            ConfigVariable variable = ( ConfigVariable )entry.Key;
            // Tags have the self-closing form "<name/>". Variables are replaced in list order, so
            // a value that contains a later variable's tag gets replaced too.
            string strReplaceResult = strline.Replace( "<" + variable.mVariableName + "/>",
                                                       ( string )entry.Value );
            if( strReplaceResult != strline )
            {
              strline = strReplaceResult;
            }
          }
          outputTextFile.WriteLine( strline );
        }
      }
      catch (Exception ex)
      {
        throw ex;
      }
      finally
      {
        // close the text files gracefully
        if( inputTextFile != null )
        {
          inputTextFile.Close();
        }
        if( outputTextFile != null )
        {
          outputTextFile.Close();
        }
      }
      return true;
    }

    // Generate a new config
    // 
    // specificConfig is the config where all the variables are changed
    // 
    // Throws an exception
    public bool Generate( string specificConfig )
    {
      // generate new config only
      ++mTotalFilesGenerated;
      try
      {
        ListDictionary configVariables = new ListDictionary();

        // Read variables from XML
        if( false == ReadXmlVariables( mXmlVariablesFile, ref configVariables ) )
        {
          return false;
        }

        // Parse the generic config and create specific config
        if( false == CreateSpecificConfig( configVariables,
                                           mTotalFilesGenerated,
                                           mGenericConfig, 
                                           specificConfig ) )
        {
          return false;
        }

      }
      catch (Exception ex)
      {
        throw ex;
      }
      return true;
    }
    
    // Reset everything
    public void Reset()
    {
      // Numbering starts again, so the next Generate produces the unincremented values as file 1.
      mTotalFilesGenerated = 0;
    }

    private bool UpdateVariable( ref ConfigVariable configVariable, 
                                 ConfigVariable newVariableSettings, 
                                 bool bType, 
                                 bool bIncrement,
                                 bool bTotalInGroup )
    {
      // Only one of Value, Date or String may appear. A second type attribute finds mType already
      // set and fails.
      if( bType && configVariable.mType == VariableType.Invalid )
      {
        configVariable.mType = newVariableSettings.mType;
      }
      else if( bType )
      {
        return false;
      }

      // -1.0 marks an unset increment, and -1 marks an unset TotalInGroup. If an attribute shows
      // up when its field is already set, the variable is rejected.
      if( bIncrement && configVariable.mIncrement == -1.0 )
      {
        configVariable.mIncrement = newVariableSettings.mIncrement;
      }
      else if( bIncrement )
      {
        return false;
      }

      if( bTotalInGroup && configVariable.mTotalInGroup == -1 )
      {
        configVariable.mTotalInGroup = newVariableSettings.mTotalInGroup;
      }
      else if( bTotalInGroup )
      {
        return false;
      }

      return true;
    }

    private bool ChangeVariables( int currentFileNumber, 
                                  ListDictionary variables,
                                  ref ListDictionary changedVariables )
    {
      ConfigVariable currentVariable;
      string currentVariableValue;
      foreach( DictionaryEntry entry in variables )
      {
        currentVariable = ( ConfigVariable )entry.Key;

        // assume all files are in group 1
        int currentGroupNumber = 1;
        bool bAnyGroup = false;

        // all total in groups are in sequence
        // to calculate the current group index
        // example:
        // if totalInGroup = 10;
        // for currentFileNumber 1 - 10, currentGroupNumber will be zero(1);
        // for currentFileNumber 11 - 20, currentGroupNumber will be 1(2);
        // for currentFileNumber 21 - 30, currentGroupNumber will be 2(3) and so on...
        if( currentVariable.mTotalInGroup != -1 && currentVariable.mTotalInGroup != 0 )
        {
          Trace.Assert( currentFileNumber != 0, "currentFileNumber is zero" );
          // The group number is 1-based. With TotalInGroup 10, file 11 gives (11-1)/10 = 1, then
          // 2, so group index 1; files 1 to 10 share index 0.
          currentGroupNumber = (currentFileNumber - 1)/ currentVariable.mTotalInGroup;
          currentGroupNumber++;
          bAnyGroup = true;
        }

        Trace.Assert( currentGroupNumber != 0, "currentGroupNumber is zero" );
        int currentGroupIndex = currentGroupNumber - 1;
        
        // just use the current variable without any increment
        currentVariableValue = ( string )entry.Value;

        // apply increment to the variable
        if( currentVariable.mIncrement != -1.0 && currentVariable.mIncrement != 0.0 )
        {
          // increment without groups
          if( false == bAnyGroup )
          {
            Trace.Assert( currentFileNumber != 0, "currentFileNumber is zero" );
            // Without groups every file is its own step. File 1 gets index 0, so the first
            // generated file always keeps the value read from the XML.
            currentGroupIndex = currentFileNumber - 1;
          }

          // increment for a variable has to be done
          switch( currentVariable.mType )
          {
            case VariableType.Value:
              // basic, calculate the delta of increment for this file and add 
              // to  variable
              currentVariableValue = Convert.ToString( Convert.ToDouble( entry.Value ) + 
                                                       ( currentGroupIndex * currentVariable.mIncrement ) );
              break;
            
            case VariableType.String:
              // Not implemented
              return false;

            case VariableType.Date:
              DateTime currentVarDateTime = Convert.ToDateTime( entry.Value );
              // For dates the increment is a count of seconds. With increment 3600 and index 2,
              // the date moves two hours.
              currentVarDateTime = currentVarDateTime.AddSeconds( currentGroupIndex * currentVariable.mIncrement );
              currentVariableValue = Convert.ToString( currentVarDateTime );
              break;

            default:
              // wrong type  
              return false;
          }
        }
        // insert the variable into changed list
        changedVariables.Add( currentVariable, currentVariableValue );
      }
      return true;
    }
  }

  public enum VariableType
  {
    /// <summary>
    /// The numbers match the order of the XML attribute names. Invalid marks a variable that had no
    /// type attribute.
    /// </summary>
    Value = 0,        // a value like PfValueRandomiser
    Date = 1,         // a datetime like <time/> 
    String = 2,       // a string value
    Invalid = 3
  }

  public class ConfigVariable 
  {
    public string mVariableName;      // Name of the variable
    public VariableType mType;        // type of the variable
    public double mIncrement;         // incremental value
    public int mTotalInGroup;         // total in a group

    /// <summary>
    /// -1 and Invalid mean "not given in the XML". ChangeVariables and UpdateVariable test for
    /// exactly these values.
    /// </summary>
    public ConfigVariable()
    {
      mVariableName = null;
      mType = VariableType.Invalid;
      mIncrement = -1.0;
      mTotalInGroup =  -1;
    }

    public ConfigVariable( string variableName, 
                           VariableType type, 
                           double increment,
                           int groupCount )
    {
      mVariableName = variableName;
      mType = type;
      mIncrement = increment;
      mTotalInGroup = groupCount;
    }

    /// <summary>
    /// This is value equality, and ListDictionary relies on it: adding a second variable with the
    /// same name, type, increment and group size throws ArgumentException.
    /// </summary>
    public static bool operator == ( ConfigVariable first, 
                                     ConfigVariable second )
    {
      if( first.mVariableName == second.mVariableName && 
          first.mType == second.mType &&
          first.mIncrement == second.mIncrement &&
          first.mTotalInGroup == second.mTotalInGroup )
      {
        return true;
      }
      return false;
    }

    public static bool operator != ( ConfigVariable first, 
                                     ConfigVariable second )
    {
      return !( first == second );
    }

    public override bool Equals( object o )
    {
      return ( this == ( ConfigVariable )o );
    }

    public static bool Equals( object first, object second )
    {
      return ( ( ConfigVariable )first == ( ConfigVariable )second );
    }

    /// <summary>
    /// Keys are matched on all four fields but hashed only on the name, so two entries with the
    /// same name and different settings still land as separate keys, and a null name throws here.
    /// </summary>
    public override int GetHashCode()
    {
      return mVariableName.GetHashCode();
    }
  }
}
