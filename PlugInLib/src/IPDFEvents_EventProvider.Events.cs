// The events of IPDFEvents_Event, carried by the provider's add_X/remove_X methods.
namespace PlugInLib
{
	internal sealed partial class IPDFEvents_EventProvider
	{
		/// <summary>
		/// These are explicit implementations of the IPDFEvents_Event events. Each add or remove
		/// only forwards the handler to the provider's add_X or remove_X method for the same event,
		/// so all subscription bookkeeping lives in those methods.
		/// </summary>
		event IPDFEvents_OnSignFinishEventHandler IPDFEvents_Event.OnSignFinish { add { add_OnSignFinish(value); } remove { remove_OnSignFinish(value); } }
		event IPDFEvents_OnSignatureDeleteEventHandler IPDFEvents_Event.OnSignatureDelete { add { add_OnSignatureDelete(value); } remove { remove_OnSignatureDelete(value); } }
		event IPDFEvents_OnLoadUrlFinishEventHandler IPDFEvents_Event.OnLoadUrlFinish { add { add_OnLoadUrlFinish(value); } remove { remove_OnLoadUrlFinish(value); } }
		event IPDFEvents_OnUploadFinishEventHandler IPDFEvents_Event.OnUploadFinish { add { add_OnUploadFinish(value); } remove { remove_OnUploadFinish(value); } }
		event IPDFEvents_OnSignSilienceFinishEventHandler IPDFEvents_Event.OnSignSilienceFinish { add { add_OnSignSilienceFinish(value); } remove { remove_OnSignSilienceFinish(value); } }
		/// <summary>
		/// The forwarding is the same here; this handler type also takes the extra string argument.
		/// </summary>
		event IPDFEvents_OnBatchSealSignFinishEventHandler IPDFEvents_Event.OnBatchSealSignFinish { add { add_OnBatchSealSignFinish(value); } remove { remove_OnBatchSealSignFinish(value); } }
		event IPDFEvents_OnConvertFileToPdfFinishEventHandler IPDFEvents_Event.OnConvertFileToPdfFinish { add { add_OnConvertFileToPdfFinish(value); } remove { remove_OnConvertFileToPdfFinish(value); } }
		event IPDFEvents_OnHandSignFinishEventHandler IPDFEvents_Event.OnHandSignFinish { add { add_OnHandSignFinish(value); } remove { remove_OnHandSignFinish(value); } }
	}
}
