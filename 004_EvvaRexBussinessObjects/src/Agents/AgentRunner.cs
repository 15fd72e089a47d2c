/*
 * Starts a single AgentCoordinator on a background task and keeps that task alive until the token
 * is cancelled. _isRunning is set once and never reset, so only the first pass of the loop creates
 * a coordinator. The token only ends the loop; WaitOne returns early once it is cancelled.
 */
using EvvaRex.Modelos.Shared.Agents;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System.Threading;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Agents
{
    public class AgentRunner
    {
        public AgentRunner(DapperContext context, CancellationToken token)
        {
            _context = context;
            _token = token;
        }

        DapperContext _context;
        CancellationToken _token;
        bool _isRunning = false;

        public Task StartAsync()
        {
            return Task.Run(() =>
            {
                while (!_token.IsCancellationRequested)
                {
                    if(!_isRunning)
                    {
                        _isRunning = true;
                        AgentCoordinator agentCoordinator = new AgentCoordinator(_context);
                    }
                    _token.WaitHandle.WaitOne(1000);
                }
            });
        }
    }
}
