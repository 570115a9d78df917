/*
 * Adds to the start/stop/flush task contract a callback giving the last car id and one receiving
 * NewCarsDto.
 */
using System;
using Galralio.Core.Models.Dto.Search;
using Galralio.Core.Services.BackgroundTask.Base;

namespace Galralio.Core.Services.BackgroundTask.Interfaces
{
    public interface ICheckNewCarsBackgroundTask : IBackgroundTask
    {
        Func<int> LastCarIdAction { get; set; }
        Action<NewCarsDto> NewCarsAction { get; set; }
    }
}
