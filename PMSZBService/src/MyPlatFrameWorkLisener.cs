using PMSZBService;
using PMSPlatFrameWork.ui;
using ServiceContract.drarolia.Public;

namespace PMSZBService
{
    class MyPlatFrameWorkLisener : PlatFrameWorkLisener
    {

        public override void Notifyed(PlatFrameWorkLisenerEvent platFrameWorkLisenerEvent)
        {
            // Both listed events and any other value take no action, so this override changes
            // nothing.
            switch (platFrameWorkLisenerEvent)
            {
                case PlatFrameWorkLisenerEvent.MainWindowOpened:
                    break;
                case PlatFrameWorkLisenerEvent.MainWindowClosing:
                    break;
            }
        }
    }
}
