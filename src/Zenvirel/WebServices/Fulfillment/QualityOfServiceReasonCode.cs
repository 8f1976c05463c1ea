using System.Xml.Serialization;

namespace Zenvirel.WebServices.Fulfillment
{
  /// <summary>
  /// Values for the reason a client gave for the QOS report
  /// </summary>
  [XmlType(Namespace = "http://ws.zenvirel.com")]
  public enum QualityOfServiceReasonCode
  {
    /// <summary>
    /// The song played fine
    /// </summary>
    Success = 0,
    /// <summary>
    /// The song failed for some reason
    /// </summary>
    Fail = 1,
    /// <summary>
    /// Command to the player failed
    /// </summary>
    CommandFailed = 2,
    /// <summary>
    /// The song was canceled
    /// </summary>
    Cancel = 3,
    /// <summary>
    /// The song was slow to respond
    /// </summary>
    SlowResponse = 4,
    /// <summary>
    /// The song paused to buffer and then replayed
    /// </summary>
    ReBuffering = 5
  }
}
