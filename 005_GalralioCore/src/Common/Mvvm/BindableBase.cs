/*
 * Base for bindable objects: SetProperty writes a backing field and raises PropertyChanged only
 * when the new value differs by the type's default equality, and every notification goes through
 * the overridable OnPropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Galralio.Core.Common.Mvvm
{
	public abstract class BindableBase : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
		{
			// An equal value returns false with no write and no event, so assigning the same value
			// twice notifies only once.
			if (EqualityComparer<T>.Default.Equals(storage, value))
				return false;

			storage = value;
			RaisePropertyChanged(propertyName);
			return true;
		}

		protected virtual bool SetProperty<T>(ref T storage, T value, Action onChanged,
		                                      [CallerMemberName] string propertyName = null)
		{
			if (EqualityComparer<T>.Default.Equals(storage, value))
				return false;

			storage = value;

			// The callback runs after the field holds the new value but before PropertyChanged
			// listeners are told.
			onChanged?.Invoke();

			RaisePropertyChanged(propertyName);
			return true;
		}

		protected void RaisePropertyChanged([CallerMemberName] string propertyName = null)
		{
			var eventArgs = new PropertyChangedEventArgs(propertyName);
			OnPropertyChanged(eventArgs);
		}

		protected virtual void OnPropertyChanged(PropertyChangedEventArgs args)
		{
			PropertyChanged?.Invoke(this, args);
		}
	}
}
