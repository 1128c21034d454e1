using log4net.Appender;
using log4net.Core;

namespace pmbszz {
    /// <summary>
    /// log4net appender that shows each rendered event on the splash label. Events are dropped
    /// while Context is null.
    /// </summary>
    public class CustomAppender : AppenderSkeleton {
        public static Splashwindow Context { get; set; }

        protected override void Append(LoggingEvent loggingEvent) {
            if (Context != null) {
                string text = RenderLoggingEvent(loggingEvent);
                Context.ShowText(text);
            }
        }

        /// <summary>
        /// True makes log4net require a layout, which RenderLoggingEvent uses to format the text.
        /// </summary>
        protected override bool RequiresLayout {
            get { return true; }
        }

        public CustomAppender() {
        }
    }
}
