// Stand-in for the phone's screen and touch, as text. Whenever the shown page or dialog changes
// it prints the page's type, title and the texts on it, numbered; typed lines touch it:
//   tap <text or number>        tap the element showing that text (button, tap gesture, touch
//                               effect command, list item, tab, switch) or answer a dialog; an
//                               icon with no text is tapped by its (container's) automation id,
//                               an empty area that takes taps by "BoxView"
//   type <placeholder or automation id> <text>   type into a field, erasing what it held (one with
//                               neither is known by the title shown before it, or its container's
//                               automation id; any field also by its number)
//   scroll <text or number>     drag the native list that shows that item until the item is
//                               the first shown (its scroll listeners hear the drag and its end)
//   back                        the back key (cancels an open dialog)
//   js <object>.<method>(<text>) the shown web page's script calls into the app (an object the app
//                               gave the page, e.g. js BridgeJs.invokeAction('{"type":"Close"}'))
//   screen                      print the screen again
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Android.OS;
using Xamarin.Forms.Internals;
using AView = Android.Views.View;

namespace Xamarin.Forms.Platform.Android
{
	public sealed class TextScreen
	{
		readonly FormsAppCompatActivity activity;
		readonly TextWriter output;
		readonly Handler handler = new Handler(Looper.MainLooper);
		readonly List<Item> items = new List<Item>();
		/// <summary>Open dialogs, the last raised on top; answering one shows the one beneath.</summary>
		readonly List<object> dialogs = new List<object>();
		object dialog => dialogs.Count == 0 ? null : dialogs[^1];
		string shown;

		public TextScreen(FormsAppCompatActivity activity, TextWriter output)
		{
			this.activity = activity;
			this.output = output;
			MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, args) => Open(args));
			MessagingCenter.Subscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName, (page, args) => Open(args));
			MessagingCenter.Subscribe<Page, PromptArguments>(this, Page.PromptSignalName, (page, args) => Open(args));
			Watch();
		}

		sealed class Item
		{
			public string Text;
			public Element Element;
			public AView Native;
			public Action Tap;
		}

		/// <summary>Reads typed lines until the end of input; each runs on the main loop.</summary>
		public void Run(TextReader input)
		{
			string line;
			while ((line = input.ReadLine()) != null) {
				if (line.Trim().Length == 0)
					continue;
				Execute(line);
				Thread.Sleep(300);
			}
		}

		/// <summary>Runs one typed line on the main loop and returns what it answered (empty when it did its work).</summary>
		public string Execute(string line)
		{
			var done = new TaskCompletionSource<string>();
			handler.Post(() => {
				try {
					done.SetResult(Command(line.Trim()));
				} catch (Exception e) {
					done.SetResult("error: " + e.Message);
				}
			});
			var answer = done.Task.Result;
			if (!string.IsNullOrEmpty(answer))
				lock (output)
					output.WriteLine(answer);
			return answer;
		}

		/// <summary>The screen as printed: the shown page (or dialog) and its numbered texts.</summary>
		public string Render()
		{
			var done = new TaskCompletionSource<string>();
			handler.Post(() => done.SetResult(Describe()));
			return done.Task.Result;
		}

		void Watch()
		{
			handler.PostDelayed(() => {
				var now = Describe();
				if (now != shown) {
					shown = now;
					lock (output)
						output.WriteLine(now);
				}
				Watch();
			}, 250);
		}

		void Open(object args)
		{
			dialogs.Add(args);
		}

		void Close(Action answer)
		{
			dialogs.Remove(dialog);
			answer();
		}

		string Command(string line)
		{
			var space = line.IndexOf(' ');
			var verb = (space < 0 ? line : line.Substring(0, space)).ToLowerInvariant();
			var rest = space < 0 ? "" : line.Substring(space + 1).Trim();
			switch (verb) {
			case "tap":
				return Tap(rest);
			case "scroll":
				return Scroll(rest);
			case "type":
				return Type(rest);
			case "back":
				if (dialog != null)
					return Tap(dialog switch { AlertArguments a => a.Cancel ?? a.Accept, ActionSheetArguments s => s.Cancel ?? "", PromptArguments p => p.Cancel, _ => "" });
				activity.OnBackPressed();
				return "";
			case "screen":
				shown = Describe();
				return shown;
			case "js":
				return Script(rest);
			default:
				return "say: tap <text>, type <field> <text>, scroll <text>, back, js <object>.<method>(<text>), screen";
			}
		}

		string Describe()
		{
			Collect();
			var lines = new List<string>();
			switch (dialog) {
			case AlertArguments a:
				lines.Add($"== Alert \"{a.Title}\"");
				break;
			case ActionSheetArguments s:
				lines.Add($"== Action sheet \"{s.Title}\"");
				break;
			case PromptArguments p:
				lines.Add($"== Prompt \"{p.Title}\"");
				break;
			default:
				var page = ShownPage(activity.TopPage);
				lines.Add(page == null ? "== (no page)" : $"== {page.GetType().Name} \"{page.Title}\"");
				break;
			}
			for (var i = 0; i < items.Count; i++)
				lines.Add($"  {i + 1} {items[i].Text}");
			return string.Join(Environment.NewLine, lines);
		}

		static Page ShownPage(Page page) => page switch
		{
			FlyoutPage flyout => ShownPage(flyout.IsPresented ? flyout.Flyout : flyout.Detail),
			// Navigation and tabbed pages, and the app's own containers, show their current page.
			IPageContainer<Page> container when container.CurrentPage != null => ShownPage(container.CurrentPage),
			not null when Hosted(page) is { } hosted => ShownPage(hosted),
			_ => page,
		};

		/// <summary>The page that a container page (one that is none of the stock kinds) shows among its children.</summary>
		static Page Hosted(Page page) => ((IElementController)page).LogicalChildren.OfType<Page>().FirstOrDefault();

		void Collect()
		{
			items.Clear();
			switch (dialog) {
			case AlertArguments a:
				Add(a.Message, null);
				if (a.Accept != null)
					Add($"[{a.Accept}]", null, () => Close(() => a.SetResult(true)));
				if (a.Cancel != null)
					Add($"[{a.Cancel}]", null, () => Close(() => a.SetResult(false)));
				return;
			case ActionSheetArguments s:
				foreach (var button in s.Buttons ?? Enumerable.Empty<string>())
					Add($"[{button}]", null, () => Close(() => s.SetResult(button)));
				if (s.Destruction != null)
					Add($"[{s.Destruction}]", null, () => Close(() => s.SetResult(s.Destruction)));
				if (s.Cancel != null)
					Add($"[{s.Cancel}]", null, () => Close(() => s.SetResult(s.Cancel)));
				return;
			case PromptArguments p:
				Add(p.Message, null);
				Add($"field {p.Placeholder}: \"{promptText}\"", null);
				Add($"[{p.Accept}]", null, () => Close(() => p.SetResult(promptText)));
				Add($"[{p.Cancel}]", null, () => Close(() => p.SetResult(null)));
				return;
			}
			var top = activity.TopPage;
			Tabs(top);
			if (top != null)
				Walk(top);
		}

		string promptText = "";

		void Tabs(Page page)
		{
			switch (page) {
			case MultiPage<Page> multi:
				foreach (var child in multi.Children)
					if (child != multi.CurrentPage)
						Add($"tab {child.Title}", child, () => multi.CurrentPage = child);
				Tabs(multi.CurrentPage);
				break;
			case IPageContainer<Page> container when container.CurrentPage != null:
				Tabs(container.CurrentPage);
				break;
			case Page other when Hosted(other) is { } hosted:
				Tabs(hosted);
				break;
			}
		}

		void Add(string text, Element element, Action tap = null, AView native = null)
		{
			if (!string.IsNullOrWhiteSpace(text))
				items.Add(new Item { Text = text.Replace("\n", " ").Trim(), Element = element, Tap = tap, Native = native });
		}

		void Walk(Element element)
		{
			if (element is VisualElement visual && !visual.IsVisible)
				return;
			// A page that its container keeps but doesn't show (another tab) is not on the screen.
			if (element is Page hidden && hidden.Parent is IPageContainer<Page> owner && owner.CurrentPage != null && owner.CurrentPage != hidden)
				return;
			switch (element) {
			case NavigationPage navigation:
				if (navigation.CurrentPage != null)
					Walk(navigation.CurrentPage);
				return;
			case MultiPage<Page> multi:
				if (multi.CurrentPage != null)
					Walk(multi.CurrentPage);
				return;
			case FlyoutPage flyout:
				Walk(flyout.IsPresented ? flyout.Flyout : flyout.Detail);
				return;
			case Label label:
				Add(label.FormattedText?.ToString() ?? label.Text, label);
				return;
			case Button button:
				Add($"[{button.Text}]", button, () => ((IButtonController)button).SendClicked());
				return;
			case ImageButton imageButton:
				Add($"[image {imageButton.AutomationId ?? (imageButton.Source as FileImageSource)?.File}]", imageButton, () => ((IButtonController)imageButton).SendClicked());
				return;
			case Image image when Icon(image) is { } icon:
				Add(icon == (image.Source as FileImageSource)?.File ? $"[image {icon}]" : $"[image {icon} {(image.Source as UriImageSource)?.Uri?.ToString() ?? (image.Source as FileImageSource)?.File}]", image);
				return;
			case Image image when image.GestureRecognizers.Count > 0:
				Add($"[image {AutomationId(image) ?? (image.Source as FileImageSource)?.File}]", image);
				return;
			case Image image when image.Source is UriImageSource || (image.Source as FileImageSource)?.File is { } file && System.IO.Path.IsPathRooted(file):
				// A picture from an address or a file (e.g. a photo) shows by where it is from.
				Add($"[image {(image.Source as UriImageSource)?.Uri?.ToString() ?? ((FileImageSource)image.Source).File}]", image);
				return;
			case Entry entry:
				Add($"field {((entry.Placeholder ?? AutomationId(entry)) is { Length: > 0 } name ? name : OuterPlaceholder(entry) ?? LastText(entry))}: \"{(entry.IsPassword ? new string('*', entry.Text?.Length ?? 0) : entry.Text)}\"", entry);
				return;
			case Editor editor:
				Add($"field {(string.IsNullOrEmpty(editor.Placeholder) ? AutomationId(editor) ?? LastText(editor) : editor.Placeholder)}: \"{editor.Text}\"", editor);
				return;
			case SearchBar search:
				Add($"field {search.Placeholder ?? AutomationId(search)}: \"{search.Text}\"", search);
				return;
			case BoxView area when area.GestureRecognizers.Count > 0:
				// An empty area that takes taps is known by its type.
				Add("[BoxView]", area);
				return;
			case Switch toggle:
				Add($"switch {(toggle.IsToggled ? "on" : "off")}", toggle, () => toggle.IsToggled = !toggle.IsToggled);
				return;
			case CheckBox check:
				Add($"check {(check.IsChecked ? "on" : "off")}", check, () => check.IsChecked = !check.IsChecked);
				return;
			case ListView list:
				var cells = list.TemplatedItems;
				for (var i = 0; i < cells.Count; i++) {
					var cell = cells[i];
					var index = i;
					Row(cell, () => list.NotifyRowTapped(index, cell));
					// A grouped list shows its group's rows after the group's header; Android's list
					// tells a row's tap by its group and its place in the group.
					if (list.IsGroupingEnabled)
						foreach (var (row, place) in ((ITemplatedItemsView<Cell>)list).TemplatedItems.GetGroup(i).Select((row, place) => (row, place)))
							Row(row, () => list.NotifyRowTapped(index, place, row));
				}
				return;
			}

			var renderer = element is VisualElement v ? Platform.GetRenderer(v) : null;
			if (element is ItemsView itemsView && renderer is ItemsViewRenderer itemsRenderer) {
				// Only a list whose items can be selected needs its source, looked up per item view.
				var selectable = itemsView as SelectableItemsView;
				var source = selectable != null && selectable.SelectionMode != SelectionMode.None
					? itemsView.ItemsSource?.Cast<object>().ToHashSet()
					: null;
				foreach (var view in itemsRenderer.ItemViews) {
					var before = items.Count;
					Walk(view);
					var item = view.BindingContext;
					if (source != null && source.Contains(item))
						for (var k = before; k < items.Count; k++)
							// A view of the item with its own tap keeps it, as on Android.
							if (items[k].Tap == null && Touched(items[k].Element, view.Parent) == null)
								items[k].Tap = () => {
									if (selectable.SelectionMode == SelectionMode.Multiple)
										selectable.SelectedItems.Add(item);
									else
										selectable.SelectedItem = item;
								};
				}
				return;
			}

			var children = ((IElementController)element).LogicalChildren;
			if (children.Count == 0 && renderer != null && !(renderer is DefaultRenderer))
				WalkNative(renderer.View, element);
			foreach (var child in children.ToList())
				Walk(child);
		}

		/// <summary>
		/// A list's row (a cell): its texts, tapped as the list's row where nothing in it takes the tap
		/// (a native view's own click, e.g. an advert card's, takes it first, as on Android).
		/// </summary>
		void Row(Cell cell, Action tap)
		{
			var before = items.Count;
			if (cell is TextCell textCell)
				Add(textCell.Text, cell);
			else if (cell is ViewCell viewCell && viewCell.View != null) {
				// Android's list makes the views of a row it shows, as it does for any view.
				if (Platform.GetRenderer(viewCell.View) == null)
					Platform.SetRenderer(viewCell.View, Platform.CreateRendererWithContext(viewCell.View, activity));
				Walk(viewCell.View);
			}
			for (var k = before; k < items.Count; k++)
				if (items[k].Tap == null && items[k].Native == null)
					items[k].Tap = tap;
		}

		/// <summary>The texts that a custom renderer's native views show.</summary>
		void WalkNative(AView view, Element owner)
		{
			if (view == null || view.Visibility != global::Android.Views.ViewStates.Visible)
				return;
			// A Forms view that the app turned into a native one (a native list's row) shows and
			// touches as the Forms view it is.
			if (view is IVisualElementRenderer forms && forms.Element != owner && forms.Element != null) {
				Walk(forms.Element);
				return;
			}
			if (view is global::Android.Webkit.WebView web) {
				Add($"web {web.Url}", owner, null, web);
				foreach (var line in (web.Text ?? "").Split('\n'))
					Add(line, owner, null, web);
			}
			// A PDF view shows the name of the document it opened.
			if (view is global::PDFViewAndroid.PDFView pdf && pdf.IsShown)
				Add($"pdf {Path.GetFileName(pdf.DocumentPath)}", owner, null, pdf);
			// A check box that the app names (a heart on a list card) is shown and tapped by that name.
			if (view is global::Android.Widget.CompoundButton check && !string.IsNullOrEmpty(check.ContentDescription))
				Add($"check {check.ContentDescription} {(check.Checked ? "on" : "off")}", owner, null, check);
			else if (view is global::Android.Widget.EditText edit)
				Add($"field {(string.IsNullOrEmpty(edit.Hint) ? LastText(owner) : edit.Hint)}: \"{edit.Text}\"", owner, null, edit);
			else if (view is global::Android.Widget.TextView text)
				Add(text.Text, owner, null, text);
			if (view is global::Android.Views.ViewGroup group)
				for (var i = 0; i < group.ChildCount; i++)
					WalkNative(group.GetChildAt(i), owner);
		}

		/// <summary>
		/// A field with no hint is known by the text shown just before it (its title) when that text
		/// sits beside the field or a container holding it (not in another row), else by its own placeholder.
		/// </summary>
		string LastText(Element owner)
		{
			var own = items.Count > 0 && items[^1].Element == owner && items[^1].Native != null ? items[^1].Text : "";
			var before = items.LastOrDefault(i => i.Element != owner || i.Native == null);
			return before == null || before.Text.StartsWith("field ", StringComparison.Ordinal) || before.Text.StartsWith("[", StringComparison.Ordinal)
				|| !Holds(before.Element?.Parent, owner) ? own : before.Text;
		}

		static bool Holds(Element container, Element element)
		{
			for (var e = element.Parent; e != null; e = e.Parent)
				if (e == container)
					return true;
			return false;
		}

		/// <summary>
		/// The automation id of an image that is touched on its own: it, or the container that holds
		/// it, has that id (else the image's file) and a touch command, and the container shows no
		/// text of its own; an image with a touch command of its own is its own holder.
		/// </summary>
		static string Icon(Image image)
		{
			var holder = string.IsNullOrEmpty(image.AutomationId) && !Touched(image) ? image.Parent as View : image;
			var name = string.IsNullOrEmpty(holder?.AutomationId) ? (image.Source as FileImageSource)?.File : holder.AutomationId;
			if (holder == null || string.IsNullOrEmpty(name) || (holder as Layout<View>)?.Children.Any(c => c is Label) == true)
				return null;
			return Touched(holder) ? name : null;
		}

		static bool Touched(View view) =>
			view.Effects.Any(e => e.GetType().GetField("CommandProperty", BindingFlags.Public | BindingFlags.Static)?.GetValue(null) is BindableProperty command && view.GetValue(command) is ICommand);

		/// <summary>The placeholder of the nearest container that shows one for the entry it holds (an entry control).</summary>
		static string OuterPlaceholder(Element element)
		{
			for (var e = element.Parent; e != null && !(e is Page); e = e.Parent)
				if (e.GetType().GetProperty("Placeholder")?.GetValue(e) is string { Length: > 0 } placeholder)
					return placeholder;
			return null;
		}

		/// <summary>The automation id of the element or of the nearest container that has one (a field around its entry).</summary>
		static string AutomationId(Element element)
		{
			for (var e = element; e != null && !(e is Page); e = e.Parent)
				if (!string.IsNullOrEmpty(e.AutomationId))
					return e.AutomationId;
			return null;
		}

		/// <summary>Of fields with the same name, the keyboard types into the one that has focus.</summary>
		static bool Focused(Item item)
		{
			var view = item.Native ?? (item.Element is VisualElement visual ? Platform.GetRenderer(visual)?.View : null);
			return view != null && HasFocus(view);
		}

		static bool HasFocus(AView view) => view.IsFocused
			|| view is global::Android.Views.ViewGroup group && Enumerable.Range(0, group.ChildCount).Any(i => HasFocus(group.GetChildAt(i)));

		Item Find(string what)
		{
			if (int.TryParse(what, out var number) && number >= 1 && number <= items.Count)
				return items[number - 1];
			bool Same(Item i) => string.Equals(i.Text.Trim('[', ']'), what, StringComparison.OrdinalIgnoreCase);
			return items.FirstOrDefault(Same)
				?? items.FirstOrDefault(i => i.Text.IndexOf(what, StringComparison.OrdinalIgnoreCase) >= 0)
				?? items.FirstOrDefault(i => i.Element != null && AutomationId(i.Element) == what);
		}

		string Tap(string what)
		{
			Collect();
			var item = Find(what);
			if (item == null)
				return $"nothing shows \"{what}\"";
			if (item.Tap != null) {
				item.Tap();
				return "";
			}
			// A tapped field takes the focus, so typing by its name goes to it among fields of that
			// name; the touch then goes on to what handles it (a picker field opens its page).
			if (item.Text.StartsWith("field ", StringComparison.Ordinal)) {
				if (item.Native != null)
					item.Native.RequestFocus();
				else
					(item.Element as VisualElement)?.Focus();
			}
			if (item.Native != null && TapNative(item.Native))
				return "";
			if (Touched(item.Element) is { } touched) {
				if (touched.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault() is { } gesture)
					gesture.SendTapped(touched);
				else
					TouchCommand(touched);
				return "";
			}
			return item.Text.StartsWith("field ", StringComparison.Ordinal) ? "" : $"\"{item.Text}\" does nothing when tapped";
		}

		/// <summary>A finger drags the native list that holds the item until the item is the first it shows.</summary>
		string Scroll(string what)
		{
			Collect();
			var item = Find(what);
			for (var v = item?.Native ?? (item?.Element is VisualElement visual ? Platform.GetRenderer(visual)?.View : null); v != null; v = v.Parent as AView)
				if (v.Parent is AndroidX.RecyclerView.Widget.RecyclerView list) {
					list.Drag(list.GetChildAdapterPosition(v));
					return "";
				}
			return $"no list shows \"{what}\"";
		}

		/// <summary>
		/// The view that a touch on the element reaches: the element or its nearest container, below
		/// <paramref name="end"/> and the page, with a tap gesture or a touch command. A disabled view
		/// takes no touch; its enabled container does.
		/// </summary>
		static View Touched(Element element, Element end = null)
		{
			for (var e = element; e != null && e != end && !(e is Page); e = e.Parent)
				if (e is View view && view.IsEnabled && (view.GestureRecognizers.OfType<TapGestureRecognizer>().Any() || TouchCommand(view, execute: false)))
					return view;
			return null;
		}

		/// <summary>An effect with an attached Command (a touch effect) on the element runs its command (unless only asked whether it has one).</summary>
		static bool TouchCommand(View view, bool execute = true)
		{
			foreach (var effect in view.Effects) {
				var type = effect.GetType();
				var command = type.GetField("CommandProperty", BindingFlags.Public | BindingFlags.Static)?.GetValue(null) as BindableProperty;
				if (command == null || !(view.GetValue(command) is ICommand run))
					continue;
				var parameterProperty = type.GetField("CommandParameterProperty", BindingFlags.Public | BindingFlags.Static)?.GetValue(null) as BindableProperty;
				var parameter = parameterProperty == null ? null : view.GetValue(parameterProperty);
				if (execute && run.CanExecute(parameter))
					run.Execute(parameter);
				return true;
			}
			return false;
		}

		static bool TapNative(AView view)
		{
			// As a touch, the innermost clickable view takes the click.
			for (var v = view; v != null; v = v.Parent as AView)
				if (v.Clickable) {
					v.PerformClick();
					return true;
				}
			var down = global::Android.Views.MotionEvent.Obtain(0, 0, global::Android.Views.MotionEventActions.Down, view.Left + 1, view.Top + 1, global::Android.Views.MetaKeyStates.None);
			var up = global::Android.Views.MotionEvent.Obtain(0, 50, global::Android.Views.MotionEventActions.Up, view.Left + 1, view.Top + 1, global::Android.Views.MetaKeyStates.None);
			return view.DispatchTouchEvent(down) | view.DispatchTouchEvent(up);
		}

		/// <summary>Calls, as the shown page's script would, a method of an object the app gave the page.</summary>
		string Script(string call)
		{
			Collect();
			var web = items.Select(i => i.Native).OfType<global::Android.Webkit.WebView>().LastOrDefault();
			var parts = System.Text.RegularExpressions.Regex.Match(call, @"^(?:window\.)?(\w+)\.(\w+)\((.*)\);?$");
			var target = parts.Success && web != null && web.JavascriptInterfaces.TryGetValue(parts.Groups[1].Value, out var found) ? found : null;
			var method = target?.GetType().GetMethods().FirstOrDefault(m => m.GetCustomAttribute<global::Android.Webkit.JavascriptInterfaceAttribute>() != null
				&& string.Equals(m.Name, parts.Groups[2].Value, StringComparison.OrdinalIgnoreCase));
			if (method == null)
				return $"the shown page has no \"{call}\" to call";
			var text = parts.Groups[3].Value.Trim();
			if (text.Length >= 2 && (text[0] == '\'' || text[0] == '"') && text[^1] == text[0])
				text = text.Substring(1, text.Length - 2);
			method.Invoke(target, new object[] { text });
			return "";
		}

		string Type(string rest)
		{
			Collect();
			if (dialog is PromptArguments) {
				promptText = rest;
				return "";
			}
			foreach (var item in items.Where(i => i.Text.StartsWith("field ", StringComparison.Ordinal)).OrderByDescending(i => i.Text.IndexOf(": \"", StringComparison.Ordinal)).ThenByDescending(Focused)) {
				var name = item.Text.Substring(6, item.Text.IndexOf(": \"", StringComparison.Ordinal) - 6);
				var automation = AutomationId(item.Element);
				// A field is also known by its number, as tap knows it (a field with no name).
				foreach (var key in new[] { name, automation, (items.IndexOf(item) + 1).ToString() }.Where(k => !string.IsNullOrEmpty(k)))
					if (rest.StartsWith(key, StringComparison.OrdinalIgnoreCase) && (rest.Length == key.Length || rest[key.Length] == ' ')) {
						var text = rest.Substring(key.Length).TrimStart();
						// The field is touched first, so it has focus while typed into.
						if (item.Native != null)
							item.Native.RequestFocus();
						else
							(item.Element as VisualElement)?.Focus();
						// What the field held is erased first, as a user deletes it before typing.
						switch (item.Element) {
						case InputView input when item.Native == null: input.Text = ""; input.Text = text; break;
						default:
							if (item.Native is global::Android.Widget.EditText edit) {
								edit.Text = "";
								edit.Text = text;
							}
							break;
						}
						return "";
					}
			}
			return $"no field is called \"{rest.Split(' ')[0]}\"";
		}
	}
}
