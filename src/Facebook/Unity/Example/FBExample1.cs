namespace Facebook.Unity.Example
{
    using System;
    using System.Collections.Generic;
    #if UNITY_IOS
    #endif
    internal sealed class FBExample1 : MenuBase
    {
        private string shareLink = "https://developers.facebook.com/";
        private string shareTitle = "HeroDog fightinggames";
        private string shareDescription = "Link Description";
        private string shareImage = "http://i.imgur.com/j4M7vCO.jpg";

        void Start ()
        {


            FB.Init (this.OnInitComplete, this.OnHideUnity);

        


        }
    
		



        protected override bool ShowBackButton()
        {
            return false;
        }

        private void Update()
        {

        }

        protected override void GetGui()
        {
          
        }

        private void CallFBLogin()
        {


			
			List<string> permissions = new List<string>();
			permissions.Add("public_profile");
			permissions.Add("email");
			permissions.Add("user_friends");
			FB.LogInWithReadPermissions(permissions, this.HandleResult);
        }

        private void CallFBLoginForPublish()
        {



			
			List<string> permissions = new List<string>();
			permissions.Add("publish_actions");
			FB.LogInWithPublishPermissions(permissions, this.HandleResult);
        }

        private void CallFBLogout()
        {
            FB.LogOut();
        }

        private void OnInitComplete()
        {
            this.Status = "Success - Check log for details";
            this.LastResponse = "Success Response: OnInitComplete Called\n";
            
            if (AccessToken.CurrentAccessToken != null)
            {
            }
        }

        private void OnHideUnity(bool isGameShown)
        {
            this.Status = "Success - Check log for details";
            this.LastResponse = string.Format("Success Response: OnHideUnity Called {0}\n", isGameShown);
            LogView.AddLog("Is game shown: " + isGameShown);
        }



		public void facebookloginExample()
		{
			
			this.CallFBLogin ();
			this.Status = "Login called";
			
		}

		public void facebookshareExample()
		{

			if(FB.IsLoggedIn) {
			
				FB.ShareLink(
					new Uri(this.shareLink),
					this.shareTitle,
					this.shareDescription,
					new Uri(this.shareImage),
					HandleResult);


			
			}
			
			else{

				Invoke("share",1f);
				
			}
			
			
		}

		public void share()
		{
			List<string> permissions = new List<string> { "public_profile", "email", "user_friends" };
			FB.LogInWithReadPermissions(permissions, result => {
				this.HandleResult(result);
				if(FB.IsLoggedIn) {
					this.facebookshareExample();
				}
			});
		}





    }
}
