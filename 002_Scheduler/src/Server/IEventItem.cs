/*
 * Declares the scheduler's event item, together with the notification interface it shares with the
 * server. An item carries text fields, a Start and a Finish with a read-only Duration, display
 * data such as image, kind and label, and optional alarm and recurrence data. It also links to its
 * server and to a ClonedItem. Changing returns a bool and Changed takes no result; IEventServer
 * has a pair with the same names. IEventItemList adds Sort to a plain list of items.
 */
using System;
using System.Collections.Generic;

using VelneNo.Scheduler.Common;
using VelneNo.Scheduler.Server.Serialization;

namespace VelneNo.Scheduler.Server
{
  public interface IEventNotify :
    INotify
	{
    void Update(IEventItem item);
    /// <summary>
    /// The NotifyReason overload states what happened to the item, from Add and Delete to
    /// Invalidate or Unknown.
    /// </summary>
    void Update(IEventItem item, NotifyReason reason);

	}
  public interface IEventItem :
    IEventNotify, INotify, IUpdate
  {
    void Assign(IEventItem source);
    IEventItem Clone();

    void ResetText();
    void ResetDescription();
    void ResetUserName();
    void ResetLocation();
    void ResetStart();
    void ResetFinish();
    void ResetImageIndex();
    void ResetVisible();
    void ResetKind();
    void ResetLabel();
    void ResetUserData();
    
    bool Changing();
    void Changed();

    /// <summary>
    /// Started and Finished each test the item against a given moment.
    /// </summary>
    bool Started(DateTime dateTime);
    bool Finished(DateTime dateTime);
    
    string Text
    {
      get;
      set;
    }
    string Description
    {
      get;
      set;
    }
    string UserName
    {
      get;
      set;
    }
    string Location
    {
      get;
      set;
    }
		DateTime Start
		{
      get;
      set;
		}
    DateTime Finish
    {
      get;
      set;
    }
    int ImageIndex
    {
      get;
      set;
    }
    bool Visible
    {
      get;
      set;
    }
    ItemKind Kind
    {
      get;
      set;
    }
    ItemLabel Label
    {
      get;
      set;
    }
    IAlarmInfo AlarmInfo
    {
      get;
      set;
    }
    IEventRecurrence Recurrence
    {
      get;
      set;
    }
    object UserData
    {
      set;
      get;
    }
    TimeSpan Duration
    {
      get;
    }
    IEventServer Server
    {
      get;
      set;
    }
    IEventItem ClonedItem
    {
      get;
      set;
    }

		ISerializationInfo SerializationInfo
		{
			get;
			set;
		}
  }

  /// <summary>
  /// Sort is the only member added to IList; the sort order is left to the implementation.
  /// </summary>
  public interface IEventItemList :
    IList<IEventItem>
	{
    void Sort();
	}
}
