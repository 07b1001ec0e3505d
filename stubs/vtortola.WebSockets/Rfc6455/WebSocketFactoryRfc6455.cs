// Stand-in for vtortola.WebSockets.Rfc6455.WebSocketFactoryRfc6455: registers RFC 6455 on a listener
// (the listener stand-in speaks only that standard).
namespace vtortola.WebSockets.Rfc6455
{
    public class WebSocketFactoryRfc6455 : WebSocketFactory
    {
        public WebSocketFactoryRfc6455(WebSocketListener listener)
        {
        }
    }
}
