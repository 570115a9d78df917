/*
 * Base class that gives each derived service a Serilog logger created in its constructor.
 */
using Galralio.Core.Common.Logger;
using Serilog;

namespace Galralio.Core.Services;

public class BaseService
{
    protected readonly ILogger logger;

    public BaseService()
    {
        logger = this.Logger();
    }
}
