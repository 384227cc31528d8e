/*
 * Event data pairing a user id with a logged-in flag; the flag is fixed at construction, but the
 * id can still be reassigned.
 */
using System;

namespace Midazo.Mobile.Business.Login
{
	public class LoginEventArgs : EventArgs
	{   
		private bool _isLogged;
		
		private int _UserId=-1;
		
		
		public LoginEventArgs (int userId, bool isLogged)
		{
			_UserId = userId;
			_isLogged = isLogged;
		}
		
		public bool IsLogged{
			
			get
			{
				
				return _isLogged;
			}
	
		}
		
	
		public int UserId{
			get{
				return _UserId;
				}
			set
			{
				_UserId = value;
			}
		}
	}
}
