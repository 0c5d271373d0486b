/*
 * Send-time modes; GetSendString writes their integer value into messages.
 */
namespace Soldetia.SMSInterface
{
	public enum SendTimeType
	{
		Immediate = 0,
		AfterMinutes = 1,
		AfterHours = 2,
		DefineTime = 3
	}
}
