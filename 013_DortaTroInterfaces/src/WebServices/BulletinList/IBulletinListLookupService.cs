/*
 * Fetches a bulletin list for a search string and delivers it through ContentReceived; a separate
 * partial-list call returns a boolean.
 */
using DortaTro.Interfaces.WebServices.Common;
using System;
using Prism.Events;

namespace DortaTro.Interfaces.WebServices.BulletinList
{
    public interface IBulletinListLookupService : ILookupService
    {
        event EventHandler<DataEventArgs<BulletinListResponse>> ContentReceived;

        void GetBulletinList(string search);
        bool GetPartialBulletinList();
    }
}
