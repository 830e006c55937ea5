/*
 * Asks the operating system which local address a socket would use to reach a remote endpoint. The
 * endpoint is serialized, passed through the RoutingInterfaceQuery IOControl, and the returned
 * bytes become a new IPEndPoint.
 */
using System.Net;
using System.Net.Sockets;

namespace _quadatro.Helpers
{
   class RoutingInterface
   {
      internal static IPEndPoint Query(Socket socket, IPEndPoint remoteEndPoint)
      {
         SocketAddress inOption = remoteEndPoint.Serialize();
         byte[] optionInValue = new byte[inOption.Size];
         for (int i = 0; i < inOption.Size; i++)
         {
            optionInValue[i] = inOption[i];
         }
         byte[] optionOutValue = new byte[optionInValue.Length];
         socket.IOControl(IOControlCode.RoutingInterfaceQuery, optionInValue, optionOutValue);
         // Copying the reply into the original SocketAddress keeps its family and size, which
         // Create needs to build an endpoint of the same kind.
         for (int i = 0; i < inOption.Size; i++)
         {
            inOption[i] = optionOutValue[i];
         }

         return (IPEndPoint)remoteEndPoint.Create(inOption);
      }
   }
}
