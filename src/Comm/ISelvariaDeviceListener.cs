/*
 * Callbacks for finished display reads, scale description reads and communication errors.
 */
using System;


namespace MelviDex.Comm
{
    interface ISelvariaDeviceListener
    {
        void DisplayRead(SelvariaDevice sender,bool ready);
        void CommunicationError(Exception exc);
        void ScaleDescRead(SelvariaDevice sender);
    }
}
