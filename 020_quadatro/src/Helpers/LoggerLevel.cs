/*
 * Sets the threshold of every log4net repository, and the level of every logger currently in each,
 * to a level named by a string.
 */
using log4net;
using log4net.Repository.Hierarchy;

namespace _quadatro.Helpers
{
   class LoggerLevel
   {
      internal static void ChangeTo(string Level) {

         // Names are matched case-sensitively; any other string, including a lowercase name,
         // returns without changing anything.
         switch (Level)
         {
            case "OFF":
            case "FATAL":
            case "ERROR":
            case "WARN":
            case "INFO":
            case "DEBUG":
            case "ALL":
               break;
            default:
               return;
         }

         foreach (var repository in LogManager.GetAllRepositories())
         {

            repository.Threshold = repository.LevelMap[Level];
            // The cast assumes each repository is a log4net Hierarchy, the default repository
            // type.
            var hierarchy = (Hierarchy)repository;
            var loggers = hierarchy.GetCurrentLoggers();

            foreach (var log in loggers)
            {
               ((Logger)log).Level = hierarchy.LevelMap[Level]; 
            }
         }
         
      }
   }
}
