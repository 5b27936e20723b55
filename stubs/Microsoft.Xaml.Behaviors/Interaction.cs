// Microsoft.Xaml.Behaviors.Wpf の代わり（スタブ）。本物のパッケージは手に入らないため、
// ビューが使う Interaction.Triggers、EventTrigger、InvokeCommandAction だけを持つ。
using System;
using System.Collections.Specialized;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/xaml/behaviors", "Microsoft.Xaml.Behaviors")]

namespace Microsoft.Xaml.Behaviors
{
    /// <summary>
    /// 要素にトリガーを付ける添付プロパティ
    /// </summary>
    public static class Interaction
    {
        private static readonly DependencyProperty TriggersProperty
            = DependencyProperty.RegisterAttached(
                "ShadowTriggers", typeof(FreezableCollection<EventTrigger>), typeof(Interaction));

        /// <summary>
        /// 要素のトリガーを返す。加えられたトリガーはその要素のイベントを待つ
        /// </summary>
        public static FreezableCollection<EventTrigger> GetTriggers(DependencyObject element)
        {
            if (element.GetValue(TriggersProperty) is not FreezableCollection<EventTrigger> triggers)
            {
                triggers = new FreezableCollection<EventTrigger>();
                ((INotifyCollectionChanged)triggers).CollectionChanged += (sender, e) =>
                {
                    // Triggers are attached only when they are added. Removing one does not detach
                    // it here, whereas the library's trigger collection detaches removed triggers.
                    foreach (EventTrigger trigger in e.NewItems)
                    {
                        trigger.Attach(element);
                    }
                };
                element.SetValue(TriggersProperty, triggers);
            }
            return triggers;
        }
    }

    /// <summary>
    /// 要素のイベントが起きたときにアクションを実行する
    /// </summary>
    [ContentProperty(nameof(Actions))]
    public class EventTrigger : Freezable
    {
        private static readonly DependencyProperty ActionsProperty
            = DependencyProperty.Register(
                "ShadowActions", typeof(FreezableCollection<InvokeCommandAction>), typeof(EventTrigger));

        /// <summary>
        /// EventName has no default here, while the library's EventTrigger uses Loaded when none is
        /// given.
        /// </summary>
        public string EventName { get; set; }

        public FreezableCollection<InvokeCommandAction> Actions => (FreezableCollection<InvokeCommandAction>)this.GetValue(ActionsProperty);

        public EventTrigger()
        {
            this.SetValue(ActionsProperty, new FreezableCollection<InvokeCommandAction>());
        }

        internal void Attach(DependencyObject element)
        {
            var eventInfo = element.GetType().GetEvent(this.EventName);
            var handler = typeof(EventTrigger).GetMethod(nameof(this.OnEvent), BindingFlags.NonPublic | BindingFlags.Instance);
            eventInfo.AddEventHandler(element, Delegate.CreateDelegate(eventInfo.EventHandlerType, this, handler));
        }

        private void OnEvent(object sender, EventArgs e)
        {
            foreach (var action in this.Actions)
            {
                action.Invoke();
            }
        }

        protected override Freezable CreateInstanceCore() => new EventTrigger();
    }

    /// <summary>
    /// コマンドを実行するアクション
    /// </summary>
    public class InvokeCommandAction : Freezable
    {
        public static readonly DependencyProperty CommandProperty
            = DependencyProperty.Register(
                nameof(Command), typeof(ICommand), typeof(InvokeCommandAction));

        public ICommand Command
        {
            get => (ICommand)this.GetValue(CommandProperty);
            set => this.SetValue(CommandProperty, value);
        }

        internal void Invoke()
        {
            // Always passes null to the command, since this stub has no CommandParameter property,
            // unlike the library's InvokeCommandAction.
            if (this.Command?.CanExecute(null) == true)
            {
                this.Command.Execute(null);
            }
        }

        protected override Freezable CreateInstanceCore() => new InvokeCommandAction();
    }
}
