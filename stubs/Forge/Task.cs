// Replacement for Forge Networking's BeardedManStudios.Threading.Task: runs an action on the thread pool,
// after an optional delay in milliseconds.
namespace BeardedManStudios.Threading
{
	public class Task
	{
		public static Task Run(System.Action expression, int delayOrSleep = 0)
		{
			System.Threading.Tasks.Task.Run(async () =>
			{
				if (delayOrSleep > 0) await System.Threading.Tasks.Task.Delay(delayOrSleep);
				expression();
			});
			return new Task();
		}
	}
}
