// Stand-in do Com.OneSignal (o servico de push): so o que o app usa.
using System;
using System.Collections.Generic;
using System.Linq;
using Com.OneSignal.Abstractions;

namespace Com.OneSignal.Abstractions
{
    public enum OSInFocusDisplayOption { Notification }
}

namespace Com.OneSignal
{
    public class OneSignal
    {
        string configuracao, playerId, pushToken;

        public static OneSignal Current { get; } = new OneSignal();

        public OneSignal StartInit(string appId)
        {
            configuracao = "app " + appId;
            return this;
        }

        public OneSignal Settings(Dictionary<string, bool> settings)
        {
            configuracao += string.Concat(settings.Select(item => ", " + item));
            return this;
        }

        public OneSignal InFocusDisplaying(OSInFocusDisplayOption display)
        {
            configuracao += ", em foco: " + display;
            return this;
        }

        public void EndInit() => Console.WriteLine("Push configurado: " + configuracao);

        // O aparelho ganha um novo player id a cada registro
        public void RegisterForPushNotifications()
        {
            // The ids are random GUIDs made here, whereas OneSignal gets them from its servers on
            // registration.
            playerId = Guid.NewGuid().ToString();
            pushToken = Guid.NewGuid().ToString("N");
            Console.WriteLine("Push registrado: player id " + playerId);
        }

        public void IdsAvailable(Action<string, string> idsAvailable) => idsAvailable(playerId, pushToken);
    }
}
