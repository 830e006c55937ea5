/*
 * Computes jitter from consecutive ping round trip times as half of each neighbouring difference,
 * reporting their mean rounded to two places and their unrounded maximum.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace _quadatro.Helpers
{
   class JitterResponse
   {
      internal double Jitter_Average { get; set; }
      internal double Jitter_Max { get; set; }
   }

   class Jitter
   {
      internal Jitter()
      {
      }

      internal JitterResponse Caculate(Model.PingStatistics PingStatistics)
      {
         var jitterCalculation = new List<double>();
         // Example: RTTs 10, 20 and 14 give 5 and 3, so the average is 4 and the maximum 5; fewer
         // than two replies leave the list empty and Average throws InvalidOperationException.
         for (int i = 0; i < PingStatistics.PingReplyInfos.Count - 1; i++)
            jitterCalculation.Add(Math.Abs(PingStatistics.PingReplyInfos[i].RTT_ms - PingStatistics.PingReplyInfos[i + 1].RTT_ms) / 2);

         return new JitterResponse
         {
            Jitter_Average = Math.Round(jitterCalculation.Average(), 2),
            Jitter_Max = jitterCalculation.Max()
         };
      }
   }
}
