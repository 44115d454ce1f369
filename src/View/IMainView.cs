/*
 * Main view contract for showing, closing and a Closed event.
 */
using System;
using DDay.MVC;

namespace View
{
   [RestrictedFromModel]
   public interface IMainView : IView
   {
      event EventHandler Closed;

      void Show();
      void Close();
   }
}
