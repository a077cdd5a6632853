using System;
using System.IO;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Storage;

namespace Dont_Be_Nervous_Talking_To_Girls
{
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;

        GamePadState Control;

        /// <summary>
        /// Current screen. Changed only by FadeScreen, except Load → Splash through FadeTo and
        /// Title set directly in Init_Title.
        /// </summary>
        state State = state.Load;
        state TargetState;

        SpriteFont Font;
        SpriteFont Font_Large;

        #region Data Variables
        bool DataLoaded;
        bool Signed_In;
        bool Uses_Data = true;

        error Error = new error();
        StorageDevice storagedevice;
        IAsyncResult iasyncresult;
        IAsyncResult Keyboard_Result;
        FileStream filestream;
        StorageContainer container;
        bool StorageDeviceSelected = false;
        string File_Name = "DBNTTG_Save";
        /// <summary>
        /// Holds the bytes for serialization only. Gameplay reads Level_Complete and Best_Score
        /// below, which Load_Set and Save_Set copy to and from this object.
        /// </summary>
        SaveGameData savegamedata = new SaveGameData();
        int SaveGameRequested;
        string Primary_Player_Name;

        /// <summary>
        /// Mirror of the progress arrays, written and read with XmlSerializer. One entry per stage,
        /// 8 in total, indexed like Girl and Icon.
        /// </summary>
        [Serializable]
        public class SaveGameData
        {
            public bool[] Level_Complete = new bool[8];
            public float[] Best_Score = new float[8];
        }
        #endregion

        #region Audio Variables
        AudioEngine MyAudioEngine;
        WaveBank MyWaveBank;
        SoundBank MySoundBank;
        Cue Music;
        int Track;
        List<string> Playlist;
        string[] Tracks = new string[] { "track0" };
        #endregion

        #region Images
        Texture2D image_title;
        Texture2D image_help;
        Texture2D image_box;

        Texture2D image_control_lb;
        Texture2D image_sdg_bar;
        Texture2D[] image_covers = new Texture2D[22];
        Texture2D image_sdg_back;
        Texture2D image_sdg_arrow;
        Texture2D image_sdg_controls;
        Texture2D image_sdg_logo;
        Texture2D image_sdg_coin;

        Texture2D image_control_a;
        Texture2D image_control_b;
        Texture2D image_control_x;
        Texture2D image_control_y;
        Texture2D image_control_back;

        Texture2D image_map;
        Texture2D image_pointer;
        Texture2D image_question_bar;
        Texture2D image_text_bar;
        Texture2D image_minigame_bar;
        Texture2D image_lock;
        Texture2D image_move;
        Texture2D image_play;
        Texture2D image_exit;

        Texture2D[] image_opening = new Texture2D[8];
        Texture2D[] image_icon = new Texture2D[8];
        Texture2D[] image_card = new Texture2D[8];
        Texture2D image_end;
        #endregion

        #region Control Variables
        bool Back_Pressed;
        bool LB_Pressed;
        bool A_Pressed;
        bool B_Pressed;
        bool Start_Pressed;

        /// <summary>
        /// Pad index 0–3 chosen on the Press Start screen. Cast to PlayerIndex for every input and
        /// profile lookup after that.
        /// </summary>
        int Primary_Pad;
        #endregion

        #region Game Variables
        /// <summary>
        /// One title per cover, in cover order. The count must match the 22 entries of
        /// image_covers, since SDG.Image indexes both.
        /// </summary>
        string[] Titles = new string[] { "A Killer's Dream", "Crisis Nuclear Holocaust", "Mirror", "Advanced Rock Paper Scissors", "Arrow Run", "Bed Time Nursery Rhymes", "Blow", "Cassie's Corner", "Drop Zone", "Head Shot", "Head Shot 2", "Johnny's Minefield", "Johnny's Skydiving Lessons", "Reef Rave", "The Drinking Game", "The Headsman", "Wacky Water Fun", "War: The Card Game Advanced", "Who Did I Date Last Night?", "Don't Be Nervous Talking To Girls", "Hotel Danger", "Boom Chick Chick" };
        bool Press_Start = true;
        bool Music_Is_On = true;

        int Load_Wait = 3;
        Color Text_Color = Color.Black;

        int Fade;
        int FadeTarget;

        int Splash_Counter;
        float Pulse;
        float Coin;

        /// <summary>
        /// Frames the text and question bars wait after a new clip starts before moving: 30.
        /// </summary>
        int Video_Delay_Max = 30;
        bool Display_Report_Card;
        bool Flipped;

        bool X_Pressed;
        bool Y_Pressed;
        bool Can_Play_Level;
        bool Save_Waiting;
        bool Pause;
        bool Question_Asked;
        bool Replay_Delay;
        bool Replay_Show;
        int Indent = 0;

        int Video_Number;
        int Video_Delay;

        float Ticker_X;
        float Ticker_Speed;
        float QB_Y;
        float QB_Target_Y;
        float Talk_Y;
        float Talk_Target_Y;
        float ROT;

        string[] Minigame_Answer = new string[4];

        /// <summary>
        /// Length of the WRONG banner and boo in frames: 120, about 2 s at 60 Hz.
        /// </summary>
        float Wrong_Max = 120f;
        float Wrong;

        float Stage_Score;
        string Right_Answer;

        int Levels_Completed;
        float Total_Score;
        #endregion

        List<int> Wrong_Answers;

        #region Objects
        video[] Video = new video[8];
        girl[] Girl = new girl[8];
        pointer Pointer = new pointer();
        sdg SDG = new sdg();
        phone Phone = new phone();
        icon[] Icon = new icon[8];
        /// <summary>
        /// Index into this array comes from (int)Lerp(0, 4, score) with score between 0 and 1, so
        /// only a perfect 1.0 reaches "A".
        /// </summary>
        string[] Grades = new string[] { "F", "D", "C", "B", "A" };
        #endregion

        #region Video Variables
        Video Intro;
        VideoPlayer player = new VideoPlayer();
        Texture2D videoTexture;
        Vector2 Video_Position = new Vector2(640, 337);
        /// <summary>
        /// Each entry is the most mistakes a stage can record: its count of "WRONG" clips, plus its
        /// one minigame clip, plus the phone number entry. For stage 0 that is clips 1, 3, 6 and 8,
        /// plus minigame clip 4, plus the phone, which makes 6. If a dialogue gains or loses a
        /// wrong branch, this number has to change with it, or scores leave the 0..1 range.
        /// </summary>
        int[] Stage_Score_Max = new int[] { 6, 8, 8, 7, 9, 7, 9, 11 };
        bool[] Level_Complete = new bool[8];
        float[] Best_Score = new float[8];
        #endregion

        public Game1()
            : base()
        {
            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;
            Content.RootDirectory = "Content";
            Components.Add(new GamerServicesComponent(this));
        }

        protected override void Initialize()
        {
            MyAudioEngine = new AudioEngine(@"Content\audio.xgs");
            MyWaveBank = new WaveBank(MyAudioEngine, @"Content\Wave Bank.xwb");
            MySoundBank = new SoundBank(MyAudioEngine, @"Content\Sound Bank.xsb");
            Music = MySoundBank.GetCue("track0");
            base.Initialize();
        }
        
        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);

            Font = Content.Load<SpriteFont>("Font");
        }

        protected override void UnloadContent()
        {
        }
        
        protected override void Update(GameTime gameTime)
        {
            // Message boxes are serviced even during fades. While one is showing, or the Guide is
            // open, all game logic waits.
            if (Error.Show) Error_Show();
            if (!Error.Show && !Guide.IsVisible)
            {
                // Game logic only runs when no fade is in progress. Fade and FadeTarget are both 0
                // only between transitions, so input cannot trigger a second transition in the
                // middle of a fade.
                if (Fade == 0 && FadeTarget == 0)
                {
                    // Runs before the state handlers so that a profile change clears storage flags
                    // before any menu reads them.
                    Check_Profile();

                    if (State == state.Load) Load();
                    else if (State == state.Splash) Splash_Nav();
                    else if (State == state.Title) Title_Nav();
                    else if (State == state.SDG) SDG_Nav();
                    else if (State == state.Help) Help_Nav();
                    else if (State == state.Map) Map_Nav();
                    else Play_Nav();

                    // Counts down once per Update while no fade is running. The save itself runs
                    // when the count reaches 1. For example, a request of 120 shows "SAVING" for
                    // about 120 frames and writes on the last one. A value of 0 means no save is
                    // pending.
                    if (SaveGameRequested > 0)
                    {
                        if (SaveGameRequested == 1) SaveData();
                        SaveGameRequested--;
                    }
                }
            }
            // Music keeps running through fades and message boxes. It is skipped during Load and
            // Splash because Playlist is only built by Init_Title.
            if (State != state.Load && State != state.Splash) Play_Music();

            if (State == state.Splash || State == state.SDG)
            {
                // Coin angle in degrees, one per frame, wrapping at 360. It spins only on the
                // screens that draw the coin.
                Coin++;
                if (Coin == 360) Coin = 0;
            }

            // Opening the Guide during play pauses the game, so video and music do not run on
            // behind it.
            if (Guide.IsVisible && State == state.Play && !Pause) Pause_Game();

            MyAudioEngine.Update();

            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);

            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);

                // While loading, only Font is available; it is loaded in LoadContent. Every
                // texture arrives later in Load(), so nothing else may be drawn in this state.
                if (State == state.Load) spriteBatch.DrawString(Font, "LOADING", new Vector2(640, 360), Text_Color, 0, new Vector2(Font.MeasureString("LOADING").X / 2, Font.MeasureString("0").Y / 2), 0.75f, SpriteEffects.None, 0);
                else if (State == state.Title) Title_Draw();
                else if (State == state.Splash) Splash_Draw();
                else if (State == state.SDG) SDG_Draw();
                else if (State == state.Help) Help_Draw();
                else if (State == state.Map) Map_Draw();
                else Play_Draw();

                if (Uses_Data)
                {
                    if (SaveGameRequested > 0)
                    {
                        spriteBatch.Draw(image_sdg_bar, new Vector2(640, 72 + image_sdg_bar.Height / 2), null, Color.White, 0, new Vector2(image_sdg_bar.Width / 2, image_sdg_bar.Height / 2), 1, SpriteEffects.None, 0);
                        spriteBatch.DrawString(Font, "SAVING", new Vector2(640, 72 + image_sdg_bar.Height / 2), Color.White, 0, new Vector2(Font.MeasureString("SAVING").X / 2, Font.MeasureString("0").Y / 2), 1, SpriteEffects.None, 0);
                    }
                    // Shown after Start is pressed until LoadData finishes, which can take many
                    // frames while the storage selector is open.
                    if (!Press_Start && !DataLoaded)
                    {
                        spriteBatch.Draw(image_sdg_bar, new Vector2(640, 72 + image_sdg_bar.Height / 2), null, Color.White, 0, new Vector2(image_sdg_bar.Width / 2, image_sdg_bar.Height / 2), 1, SpriteEffects.None, 0);
                        spriteBatch.DrawString(Font, "LOADING", new Vector2(640, 72 + image_sdg_bar.Height / 2), Color.White, 0, new Vector2(Font.MeasureString("LOADING").X / 2, Font.MeasureString("0").Y / 2), 1, SpriteEffects.None, 0);
                    }
                }

                FadeScreen();
                // Works as a black overlay because the batch uses NonPremultiplied blending, so
                // the alpha byte alone sets the darkness.
                if (Fade > 0) spriteBatch.Draw(image_box, new Rectangle(0, 0, 1280, 720), new Color(0, 0, 0, Fade));

            spriteBatch.End();

            base.Draw(gameTime);
        }

        #region Primary Functions
        void Load()
        {
            // The first calls only count down, so Draw shows "LOADING" for a few frames before the
            // blocking content loads below run.
            if (Load_Wait > 0) Load_Wait--;
            if (Load_Wait == 0)
            {
                Font_Large = Content.Load<SpriteFont>("Font_Large");

                image_title = Content.Load<Texture2D>("title");
                image_help = Content.Load<Texture2D>("help");
                image_box = Content.Load<Texture2D>("box");

                image_control_a = Content.Load<Texture2D>("control_a");
                image_control_b = Content.Load<Texture2D>("control_b");
                image_control_x = Content.Load<Texture2D>("control_x");
                image_control_y = Content.Load<Texture2D>("control_y");
                image_control_lb = Content.Load<Texture2D>("control_lb");
                image_control_back = Content.Load<Texture2D>("back");

                image_sdg_bar = Content.Load<Texture2D>("SDG/sdg_bar");
                image_sdg_back = Content.Load<Texture2D>("SDG/sdg_back");
                image_sdg_arrow = Content.Load<Texture2D>("SDG/sdg_arrow");
                image_sdg_controls = Content.Load<Texture2D>("SDG/sdg_controls");
                image_sdg_coin = Content.Load<Texture2D>("SDG/sdg_coin");
                image_sdg_logo = Content.Load<Texture2D>("SDG/sdg_logo");
                for (int a = 0; a < image_covers.Length; a++) image_covers[a] = Content.Load<Texture2D>("SDG/cover (" + a + ")");

                image_map = Content.Load<Texture2D>("map");
                image_pointer = Content.Load<Texture2D>("pointer");
                image_question_bar = Content.Load<Texture2D>("question_bar");
                image_text_bar = Content.Load<Texture2D>("text_bar");
                image_minigame_bar = Content.Load<Texture2D>("minigame_bar");
                image_lock = Content.Load<Texture2D>("lock");
                image_end = Content.Load<Texture2D>("end");
                image_move = Content.Load<Texture2D>("move");
                image_play = Content.Load<Texture2D>("play");
                image_exit = Content.Load<Texture2D>("exit");
                for (int a = 0; a < image_icon.Length; a++) image_icon[a] = Content.Load<Texture2D>("icon" + (a + 1));
                for (int a = 0; a < image_card.Length; a++) image_card[a] = Content.Load<Texture2D>("stage" + (a + 1));
                image_opening[0] = Content.Load<Texture2D>("opening_library");
                image_opening[1] = Content.Load<Texture2D>("opening_coffee");
                image_opening[2] = Content.Load<Texture2D>("opening_park");
                image_opening[3] = Content.Load<Texture2D>("opening_amusement");
                image_opening[4] = Content.Load<Texture2D>("opening_pub");
                image_opening[5] = Content.Load<Texture2D>("opening_concert");
                image_opening[6] = Content.Load<Texture2D>("opening_office");
                image_opening[7] = Content.Load<Texture2D>("opening_airport");

                
                Intro = Content.Load<Video>("video/Dont Be Nervous_Intro");
                
                for (int a = 0; a < Video.Length; a++) Video[a] = new video();

                // These array lengths must match the Girl[n].Clip lengths in Init_Game, because
                // the same Video_Number indexes both arrays.
                Video[0].Clip = new Video[10];
                Video[1].Clip = new Video[14];
                Video[2].Clip = new Video[14];
                Video[3].Clip = new Video[12];
                Video[4].Clip = new Video[16];
                Video[5].Clip = new Video[12];
                Video[6].Clip = new Video[16];
                Video[7].Clip = new Video[20];

                // File numbering matches clip index minus one for stages 0, 1 and 5. For stages
                // whose clip 0 is "OPENING" (2, 3, 4, 6, 7), file n goes to clip n, and slot 0
                // stays null. That is sound only because Play_New_Clip never plays an "OPENING"
                // clip.
                for (int a = 0; a < Video[0].Clip.Length; a++) Video[0].Clip[a] = Content.Load<Video>("video/Dont Be Nervous_" + location.Library + " " + (a + 1));
                for (int a = 0; a < Video[1].Clip.Length; a++) Video[1].Clip[a] = Content.Load<Video>("video/Dont Be Nervous_" + location.Coffee + " " + (a + 1));
                for (int a = 0; a < Video[2].Clip.Length - 1; a++) Video[2].Clip[a + 1] = Content.Load<Video>("video/Dont Be Nervous_" + location.Park + " " + (a + 1));
                for (int a = 0; a < Video[3].Clip.Length - 1; a++) Video[3].Clip[a + 1] = Content.Load<Video>("video/Dont Be Nervous_" + location.Amusement + " " + (a + 1));
                for (int a = 0; a < Video[4].Clip.Length - 1; a++) Video[4].Clip[a + 1] = Content.Load<Video>("video/Dont Be Nervous_" + location.Pub + " " + (a + 1));
                for (int a = 0; a < Video[5].Clip.Length; a++) Video[5].Clip[a] = Content.Load<Video>("video/Dont Be Nervous_" + location.Concert + " " + (a + 1));
                for (int a = 0; a < Video[6].Clip.Length - 1; a++) Video[6].Clip[a + 1] = Content.Load<Video>("video/Dont Be Nervous_" + location.Office + " " + (a + 1));
                for (int a = 0; a < Video[7].Clip.Length - 1; a++) Video[7].Clip[a + 1] = Content.Load<Video>("video/Dont Be Nervous_" + location.Airport + " " + (a + 1));

                Init_Game();
                // Must come last: FadeScreen draws image_box, which only exists after the loads
                // above.
                FadeTo(state.Splash);
            }
        }
        void Init_Game()
        {
            for (int a = 0; a < Girl.Length; a++) Girl[a] = new girl();

            // Clip counts per stage must match Video[n].Clip in Load and the highest index used in
            // Init_Clips.
            Girl[0].Clip = new clip[10];
            Girl[1].Clip = new clip[14];
            Girl[2].Clip = new clip[14];
            Girl[3].Clip = new clip[12];
            Girl[4].Clip = new clip[16];
            Girl[5].Clip = new clip[12];
            Girl[6].Clip = new clip[16];
            Girl[7].Clip = new clip[20];

            for (int a = 0; a < Girl.Length; a++)
                for (int b = 0; b < Girl[a].Clip.Length; b++) Girl[a].Clip[b] = new clip();

            for (int a = 0; a < Icon.Length; a++)
            {
                Icon[a] = new icon();
                Icon[a].Radius = 75;
            }
            Icon[0].Position = new Vector2(914, 162);
            Icon[1].Position = new Vector2(824, 369);
            Icon[2].Position = new Vector2(1049, 490);
            Icon[3].Position = new Vector2(689, 183);
            Icon[4].Position = new Vector2(471, 577);
            Icon[5].Position = new Vector2(461, 139);
            Icon[6].Position = new Vector2(292, 512);
            Icon[7].Position = new Vector2(225, 297);
        }
        void Init_Title()
        {
            // Resumes music that was paused in a stage and then left through the quit dialog.
            if (Music.IsPaused) Music.Resume();

            // The playlist is built here, and Play_Music depends on it. Title is the first state
            // after Splash where music plays.
            Create_Playlist();
            player.Play(Intro);

            State = state.Title;
        }
        /// <summary>
        /// Resets per-attempt state and parks both bars off-screen. It reads Pointer.Selected as
        /// left by the map, so it must only run after a stage was chosen there.
        /// </summary>
        void Init_Level()
        {
            Replay_Show = false;
            Wrong = 0;

            Phone.Active = false;
            Pause = false;
            Video_Number = 0;
            QB_Target_Y = 720 + image_question_bar.Height / 2;
            QB_Y = QB_Target_Y;
            Talk_Target_Y = 0 - image_text_bar.Height / 2;
            Talk_Y = Talk_Target_Y;
            Pointer.Card_Target_Y = 720 + image_card[0].Height / 2;
            Pointer.Card_Y = Pointer.Card_Target_Y;

            // Only the first "MINIGAME" clip is prepared. Each stage has exactly one.
            for (int a = 0; a < Girl[Pointer.Selected].Clip.Length; a++)
            {
                if (Girl[Pointer.Selected].Clip[a].Option_A == "MINIGAME")
                {
                    Right_Answer = Girl[Pointer.Selected].Clip[a].Minigame_Answer_A;
                    List<string> answers = new List<string>();
                    answers.Add(Girl[Pointer.Selected].Clip[a].Minigame_Answer_A);
                    answers.Add(Girl[Pointer.Selected].Clip[a].Minigame_Answer_B);
                    answers.Add(Girl[Pointer.Selected].Clip[a].Minigame_Answer_X);
                    answers.Add(Girl[Pointer.Selected].Clip[a].Minigame_Answer_Y);
                    int rand;
                    // Each pick is removed from the pool, so every answer lands on exactly one
                    // button. Right_Answer was taken from answer A before the shuffle, so the
                    // correct slot is found by string comparison, not by position.
                    for (int c = 0; c < Minigame_Answer.Length; c++)
                    {
                        rand = MyMath.GetRandomInteger(0, answers.Count - 1);
                        Minigame_Answer[c] = answers[rand];
                        answers.RemoveAt(rand);
                    }
                    break;
                }
            }

            Wrong_Answers = new List<int>();

            // An "OPENING" first clip has no video. The still image and the reply bar are shown at
            // once instead.
            if (Girl[Pointer.Selected].Clip[Video_Number].Talk != "OPENING") Play_New_Clip(true);
        }
        /// <summary>
        /// Builds every dialogue graph. Each clip's Talk is the line she says. Option_A and
        /// Option_B are the player's replies, and Response_A and Response_B are the clip indices
        /// they lead to. For ordinary clips, Option_A/Response_A is always the losing reply and
        /// Option_B/Response_B the winning one; Play_Nav only randomises which button shows which.
        /// Option_A may instead hold one of the markers "WRONG", "MINIGAME" or "WIN", and Talk may
        /// be "OPENING". The code tests for these exact strings.
        /// </summary>
        void Init_Clips()
        {
            #region Library Girl
            Girl[0].Clip[0].Talk = "Hey, how's it going?";
            Girl[0].Clip[0].Option_A = "Good.";
            Girl[0].Clip[0].Option_B = "Never better. What book are you reading?";
            Girl[0].Clip[0].Response_A = 1;
            Girl[0].Clip[0].Response_B = 2;

            Girl[0].Clip[1].Talk = "Good?  That's the best you can do?";
            // Convention for "WRONG" clips: Response_A points back to the clip that led here, so
            // pressing A replays the earlier choice. Option_B and Response_B are unused.
            Girl[0].Clip[1].Option_A = "WRONG";
            Girl[0].Clip[1].Option_B = "";
            Girl[0].Clip[1].Response_A = 0;
            Girl[0].Clip[1].Response_B = 0;

            Girl[0].Clip[2].Talk = "Oh, I was just doing some math homework, but it's not going too well.";
            Girl[0].Clip[2].Option_A = "I can help you with your math homework if you want.";
            Girl[0].Clip[2].Option_B = "I'm a whiz at math.";
            Girl[0].Clip[2].Response_A = 3;
            Girl[0].Clip[2].Response_B = 4;

            Girl[0].Clip[3].Talk = "Ummm...  I don't even know you, so no thanks.";
            Girl[0].Clip[3].Option_A = "WRONG";
            Girl[0].Clip[3].Option_B = "";
            Girl[0].Clip[3].Response_A = 2;
            Girl[0].Clip[3].Response_B = 2;

            Girl[0].Clip[4].Talk = "Well math whiz, what's the answer to this?";
            // Convention for "MINIGAME" clips: Response_A points to the clip itself, so a wrong
            // answer asks again, and Response_B is the next clip. Minigame_Answer_A must be the
            // correct answer, because Init_Level takes Right_Answer from it before shuffling the
            // four answers onto the buttons.
            Girl[0].Clip[4].Option_A = "MINIGAME";
            Girl[0].Clip[4].Option_B = "";
            Girl[0].Clip[4].Response_A = 4;
            Girl[0].Clip[4].Response_B = 5;
            Girl[0].Clip[4].Minigame_Question = "4 + 7 - 1 x 7";
            Girl[0].Clip[4].Minigame_Answer_A = "4";
            Girl[0].Clip[4].Minigame_Answer_B = "70";
            Girl[0].Clip[4].Minigame_Answer_X = "46";
            Girl[0].Clip[4].Minigame_Answer_Y = "9";

            Girl[0].Clip[5].Talk = "Awesome, thanks.";
            Girl[0].Clip[5].Option_A = "I can help you with other stuff too if you want.";
            Girl[0].Clip[5].Option_B = "Hi, my name is " + Gamer.SignedInGamers[(PlayerIndex)Primary_Pad].Gamertag + ".";
            Girl[0].Clip[5].Response_A = 6;
            Girl[0].Clip[5].Response_B = 7;

            Girl[0].Clip[6].Talk = "Thanks, but I think you're a little creepy.";
            Girl[0].Clip[6].Option_A = "WRONG";
            Girl[0].Clip[6].Option_B = "";
            Girl[0].Clip[6].Response_A = 5;
            Girl[0].Clip[6].Response_B = 5;

            Girl[0].Clip[7].Talk = "Hi, my name's Jessica.  Good to meet you.";
            Girl[0].Clip[7].Option_A = "I think you're pretty cool.";
            Girl[0].Clip[7].Option_B = "So, do you think I can call you some time?";
            Girl[0].Clip[7].Response_A = 8;
            Girl[0].Clip[7].Response_B = 9;

            Girl[0].Clip[8].Talk = "I am pretty cool, but aren't you going to ask for my number?";
            Girl[0].Clip[8].Option_A = "WRONG";
            Girl[0].Clip[8].Option_B = "";
            Girl[0].Clip[8].Response_A = 7;
            Girl[0].Clip[8].Response_B = 7;

            Girl[0].Clip[9].Talk = "Well, you seem harmless enough.  Sure, here's my number.";
            // "WIN" clips end the conversation. Their responses are never followed; Check_Win
            // starts the phone-number step instead.
            Girl[0].Clip[9].Option_A = "WIN";
            Girl[0].Clip[9].Option_B = "";
            Girl[0].Clip[9].Response_A = 0;
            Girl[0].Clip[9].Response_B = 0;
            #endregion
            #region Coffee Girl
            Girl[1].Clip[0].Talk = "Ummm...  Do I know you?";
            Girl[1].Clip[0].Option_A = "Nope, but you should.";
            Girl[1].Clip[0].Option_B = "I don't think so, but can I take a seat?";
            Girl[1].Clip[0].Response_A = 1;
            Girl[1].Clip[0].Response_B = 2;

            Girl[1].Clip[1].Talk = "You should...  Get the hell out of my face.";
            Girl[1].Clip[1].Option_A = "WRONG";
            Girl[1].Clip[1].Option_B = "";
            Girl[1].Clip[1].Response_A = 0;
            Girl[1].Clip[1].Response_B = 0;

            Girl[1].Clip[2].Talk = "Sure, why not?";
            Girl[1].Clip[2].Option_A = "So what brings you here?";
            Girl[1].Clip[2].Option_B = "This is a little forward, my name's " + Gamer.SignedInGamers[(PlayerIndex)Primary_Pad].Gamertag + ".";
            Girl[1].Clip[2].Response_A = 3;
            Girl[1].Clip[2].Response_B = 4;

            Girl[1].Clip[3].Talk = "What do you think brings me here?  A coffee.  You're a smart one, aren't you?";
            Girl[1].Clip[3].Option_A = "WRONG";
            Girl[1].Clip[3].Option_B = "";
            Girl[1].Clip[3].Response_A = 2;
            Girl[1].Clip[3].Response_B = 2;

            Girl[1].Clip[4].Talk = "I like people who are forward.  Actually, can you help me with something?";
            Girl[1].Clip[4].Option_A = "Not in the mood.";
            Girl[1].Clip[4].Option_B = "Sure.";
            Girl[1].Clip[4].Response_A = 5;
            Girl[1].Clip[4].Response_B = 6;

            Girl[1].Clip[5].Talk = "Well ok then.  You're very rude.";
            Girl[1].Clip[5].Option_A = "WRONG";
            Girl[1].Clip[5].Option_B = "";
            Girl[1].Clip[5].Response_A = 4;
            Girl[1].Clip[5].Response_B = 4;

            Girl[1].Clip[6].Talk = "I have to find out something for a friend.  What is the birth stone for the month of May?";
            Girl[1].Clip[6].Option_A = "MINIGAME";
            Girl[1].Clip[6].Option_B = "";
            Girl[1].Clip[6].Response_A = 6;
            Girl[1].Clip[6].Response_B = 7;
            Girl[1].Clip[6].Minigame_Question = "What is the birthstone for the month of May?";
            Girl[1].Clip[6].Minigame_Answer_A = "Emerald";
            Girl[1].Clip[6].Minigame_Answer_B = "Diamond";
            Girl[1].Clip[6].Minigame_Answer_X = "Ruby";
            Girl[1].Clip[6].Minigame_Answer_Y = "Amethyst";

            Girl[1].Clip[7].Talk = "Thanks for the help.  So how does someone like you know something like that?";
            Girl[1].Clip[7].Option_A = "I know a few things.";
            Girl[1].Clip[7].Option_B = "My friend's big on that kind of stuff.";
            Girl[1].Clip[7].Response_A = 8;
            Girl[1].Clip[7].Response_B = 9;

            Girl[1].Clip[8].Talk = "Don't play Mr. Smooth with me, 'I know a few things'.  You can do better than that.";
            Girl[1].Clip[8].Option_A = "WRONG";
            Girl[1].Clip[8].Option_B = "";
            Girl[1].Clip[8].Response_A = 7;
            Girl[1].Clip[8].Response_B = 7;
            
            Girl[1].Clip[9].Talk = "Awesome.  Lucky for both of us I guess.";
            Girl[1].Clip[9].Option_A = "I'm lucky that I ran into you.";
            Girl[1].Clip[9].Option_B = "So I guess I'll leave you to your coffee.";
            Girl[1].Clip[9].Response_A = 10;
            Girl[1].Clip[9].Response_B = 11;

            Girl[1].Clip[10].Talk = "Yeah well, looks like your luck just ran out because I'm getting bored of you.";
            Girl[1].Clip[10].Option_A = "WRONG";
            Girl[1].Clip[10].Option_B = "";
            Girl[1].Clip[10].Response_A = 9;
            Girl[1].Clip[10].Response_B = 9;

            Girl[1].Clip[11].Talk = "Hey wait, don't be so hasty.  Maybe I can call you sometime.";
            Girl[1].Clip[11].Option_A = "You wish.";
            Girl[1].Clip[11].Option_B = "That would be nice.";
            Girl[1].Clip[11].Response_A = 12;
            Girl[1].Clip[11].Response_B = 13;

            Girl[1].Clip[12].Talk = "You are a huge jerk, you know that?";
            Girl[1].Clip[12].Option_A = "WRONG";
            Girl[1].Clip[12].Option_B = "";
            Girl[1].Clip[12].Response_A = 11;
            Girl[1].Clip[12].Response_B = 11;

            Girl[1].Clip[13].Talk = "Great, I'll call you.";
            Girl[1].Clip[13].Option_A = "WIN";
            Girl[1].Clip[13].Option_B = "";
            Girl[1].Clip[13].Response_A = 0;
            Girl[1].Clip[13].Response_B = 0;
            #endregion
            #region Park Girl
            // A Talk of "OPENING" means clip 0 has no video. Play_New_Clip skips playback for it,
            // and Load leaves Video[n].Clip[0] empty for these stages. The stage then opens
            // straight onto the reply buttons over the still opening image.
            Girl[2].Clip[0].Talk = "OPENING";
            Girl[2].Clip[0].Option_A = "Good morning.  Lovely day, isn't it?";
            Girl[2].Clip[0].Option_B = "Excuse me, you're in my seat.";
            Girl[2].Clip[0].Response_A = 1;
            Girl[2].Clip[0].Response_B = 2;

            Girl[2].Clip[1].Talk = "I carry bear spray and I'm not afraid to use it.";
            Girl[2].Clip[1].Option_A = "WRONG";
            Girl[2].Clip[1].Option_B = "";
            Girl[2].Clip[1].Response_A = 0;
            Girl[2].Clip[1].Response_B = 0;

            Girl[2].Clip[2].Talk = "How is this 'your seat'?";
            Girl[2].Clip[2].Option_A = "It has my name on it.";
            Girl[2].Clip[2].Option_B = "I sit there every morning after my run.";
            Girl[2].Clip[2].Response_A = 3;
            Girl[2].Clip[2].Response_B = 4;

            Girl[2].Clip[3].Talk = "Leave now before I call the police.";
            Girl[2].Clip[3].Option_A = "WRONG";
            Girl[2].Clip[3].Option_B = "";
            Girl[2].Clip[3].Response_A = 2;
            Girl[2].Clip[3].Response_B = 2;

            Girl[2].Clip[4].Talk = "Actually I sit here every morning before I go to work.  Nice try.";
            Girl[2].Clip[4].Option_A = "Get the hell out of my seat.";
            Girl[2].Clip[4].Option_B = "just wanted a chance to talk to you.";
            Girl[2].Clip[4].Response_A = 5;
            Girl[2].Clip[4].Response_B = 6;

            Girl[2].Clip[5].Talk = "Help!  This stranger's attacking me!";
            Girl[2].Clip[5].Option_A = "WRONG";
            Girl[2].Clip[5].Option_B = "";
            Girl[2].Clip[5].Response_A = 4;
            Girl[2].Clip[5].Response_B = 4;

            Girl[2].Clip[6].Talk = "Ok, here's your chance.  My name's Jessica.";
            Girl[2].Clip[6].Option_A = "My name is poo poo head.";
            Girl[2].Clip[6].Option_B = "Hey, my name's " + Gamer.SignedInGamers[(PlayerIndex)Primary_Pad].Gamertag + ".";
            Girl[2].Clip[6].Response_A = 7;
            Girl[2].Clip[6].Response_B = 8;

            Girl[2].Clip[7].Talk = "Why do all the crazies want to talk to me?";
            Girl[2].Clip[7].Option_A = "WRONG";
            Girl[2].Clip[7].Option_B = "";
            Girl[2].Clip[7].Response_A = 6;
            Girl[2].Clip[7].Response_B = 6;

            Girl[2].Clip[8].Talk = "It's good to meet you.  How many times does your heart beat in a day?";
            Girl[2].Clip[8].Option_A = "MINIGAME";
            Girl[2].Clip[8].Option_B = "";
            Girl[2].Clip[8].Response_A = 8;
            Girl[2].Clip[8].Response_B = 9;
            Girl[2].Clip[8].Minigame_Question = "On average how many times does our heart beat in a day?";
            Girl[2].Clip[8].Minigame_Answer_A = "93600";
            Girl[2].Clip[8].Minigame_Answer_B = "162000";
            Girl[2].Clip[8].Minigame_Answer_X = "46000";
            Girl[2].Clip[8].Minigame_Answer_Y = "50400";

            Girl[2].Clip[9].Talk = "Because you just made mine skip a beat.  How corny was that?";
            Girl[2].Clip[9].Option_A = "That wasn't that bad actually.";
            Girl[2].Clip[9].Option_B = "That was pretty bad.";
            Girl[2].Clip[9].Response_A = 10;
            Girl[2].Clip[9].Response_B = 11;

            Girl[2].Clip[10].Talk = "Yeah it was the stupidest line ever, and if you found that funny, you're not very bright.";
            Girl[2].Clip[10].Option_A = "WRONG";
            Girl[2].Clip[10].Option_B = "";
            Girl[2].Clip[10].Response_A = 9;
            Girl[2].Clip[10].Response_B = 9;

            Girl[2].Clip[11].Talk = "Yeah it was, but do I get any points for trying?";
            Girl[2].Clip[11].Option_A = "Do you think I can call you sometime?";
            Girl[2].Clip[11].Option_B = "I'm trying to get to know you, but I'm really bad at this.";
            Girl[2].Clip[11].Response_A = 12;
            Girl[2].Clip[11].Response_B = 13;

            Girl[2].Clip[12].Talk = "No, because I don't talk to strangers.  Bye.";
            Girl[2].Clip[12].Option_A = "WRONG";
            Girl[2].Clip[12].Option_B = "";
            Girl[2].Clip[12].Response_A = 11;
            Girl[2].Clip[12].Response_B = 11;

            Girl[2].Clip[13].Talk = "Well I'm not so bad at this.  Here's my number.  Call me.";
            Girl[2].Clip[13].Option_A = "WIN";
            Girl[2].Clip[13].Option_B = "";
            Girl[2].Clip[13].Response_A = 0;
            Girl[2].Clip[13].Response_B = 0;
            #endregion
            #region Amusement Girl
            Girl[3].Clip[0].Talk = "OPENING";
            Girl[3].Clip[0].Option_A = "Greetings from planet Earth.";
            Girl[3].Clip[0].Option_B = "That is one tall rollercoaster.";
            Girl[3].Clip[0].Response_A = 1;
            Girl[3].Clip[0].Response_B = 2;

            Girl[3].Clip[1].Talk = "Oh I'm sorry, there's no geeks allowed at the amusement park.  You must have missed the sign.";
            Girl[3].Clip[1].Option_A = "WRONG";
            Girl[3].Clip[1].Option_B = "";
            Girl[3].Clip[1].Response_A = 0;
            Girl[3].Clip[1].Response_B = 0;

            Girl[3].Clip[2].Talk = "It is, but not the tallest in the world.  How tall is the tallest?";
            Girl[3].Clip[2].Option_A = "MINIGAME";
            Girl[3].Clip[2].Option_B = "";
            Girl[3].Clip[2].Response_A = 2;
            Girl[3].Clip[2].Response_B = 3;
            Girl[3].Clip[2].Minigame_Question = "How tall is the tallest rollercoaster in the world?";
            Girl[3].Clip[2].Minigame_Answer_A = "456 feet";
            Girl[3].Clip[2].Minigame_Answer_B = "552 feet";
            Girl[3].Clip[2].Minigame_Answer_X = "410 feet";
            Girl[3].Clip[2].Minigame_Answer_Y = "395 feet";

            Girl[3].Clip[3].Talk = "Wow, you know your coasters.  I'm impressed.  Hi, my name's Jessica.";
            Girl[3].Clip[3].Option_A = "You want to partner up on a ride?";
            Girl[3].Clip[3].Option_B = "My name's " + Gamer.SignedInGamers[(PlayerIndex)Primary_Pad].Gamertag + ".";
            Girl[3].Clip[3].Response_A = 4;
            Girl[3].Clip[3].Response_B = 5;

            Girl[3].Clip[4].Talk = "Sorry buddy, not with you.";
            Girl[3].Clip[4].Option_A = "WRONG";
            Girl[3].Clip[4].Option_B = "";
            Girl[3].Clip[4].Response_A = 3;
            Girl[3].Clip[4].Response_B = 3;

            Girl[3].Clip[5].Talk = "I'm afraid of rides.  I've actually been trying to build up the courage to go on this one.";
            Girl[3].Clip[5].Option_A = "There's nothing to be afraid of. These rides are completely safe.";
            Girl[3].Clip[5].Option_B = "I'm not too big on rides either actually, but I come for the games.";
            Girl[3].Clip[5].Response_A = 6;
            Girl[3].Clip[5].Response_B = 7;

            Girl[3].Clip[6].Talk = "So are you saying I'm being ridiculous?  You're being ridiculous.";
            Girl[3].Clip[6].Option_A = "WRONG";
            Girl[3].Clip[6].Option_B = "";
            Girl[3].Clip[6].Response_A = 5;
            Girl[3].Clip[6].Response_B = 5;

            Girl[3].Clip[7].Talk = "That's so awesome, same here.  The water gun game is my favourite.";
            Girl[3].Clip[7].Option_A = "Actually that game totally sucks, but whatever.";
            Girl[3].Clip[7].Option_B = "Same here.";
            Girl[3].Clip[7].Response_A = 8;
            Girl[3].Clip[7].Response_B = 9;

            Girl[3].Clip[8].Talk = "You know what?  You totally suck!  See ya!";
            Girl[3].Clip[8].Option_A = "WRONG";
            Girl[3].Clip[8].Option_B = "";
            Girl[3].Clip[8].Response_A = 7;
            Girl[3].Clip[8].Response_B = 7;

            Girl[3].Clip[9].Talk = "It looks like we have a lot in common.";
            Girl[3].Clip[9].Option_A = "This may sound a little crazy, but I think we were meant to meet.";
            Girl[3].Clip[9].Option_B = "This may sound a little crazy, but can I call you sometime?";
            Girl[3].Clip[9].Response_A = 10;
            Girl[3].Clip[9].Response_B = 11;

            Girl[3].Clip[10].Talk = "Yeah, that is crazy and you're crazy.";
            Girl[3].Clip[10].Option_A = "WRONG";
            Girl[3].Clip[10].Option_B = "";
            Girl[3].Clip[10].Response_A = 9;
            Girl[3].Clip[10].Response_B = 9;

            Girl[3].Clip[11].Talk = "Yeah, that is a little crazy, but sure, yeah, here's my number.  Call me.";
            Girl[3].Clip[11].Option_A = "WIN";
            Girl[3].Clip[11].Option_B = "";
            Girl[3].Clip[11].Response_A = 0;
            Girl[3].Clip[11].Response_B = 0;
            #endregion
            #region Pub Girl
            Girl[4].Clip[0].Talk = "OPENING";
            Girl[4].Clip[0].Option_A = "Hey, what are you drinking?";
            Girl[4].Clip[0].Option_B = "Hey can I buy you a drink?";
            Girl[4].Clip[0].Response_A = 1;
            Girl[4].Clip[0].Response_B = 2;

            Girl[4].Clip[1].Talk = "A soda, and I'd like to finish it alone thanks.";
            Girl[4].Clip[1].Option_A = "WRONG";
            Girl[4].Clip[1].Option_B = "";
            Girl[4].Clip[1].Response_A = 0;
            Girl[4].Clip[1].Response_B = 0;

            Girl[4].Clip[2].Talk = "I don't drink, but thank you.";
            Girl[4].Clip[2].Option_A = "Hey I'm just trying to be friendly.";
            Girl[4].Clip[2].Option_B = "I see you with a drink, so you must drink something?";
            Girl[4].Clip[2].Response_A = 3;
            Girl[4].Clip[2].Response_B = 4;

            Girl[4].Clip[3].Talk = "Well try to be friendly somewhere else, you're smelling up this place with your bad conversational skills.";
            Girl[4].Clip[3].Option_A = "WRONG";
            Girl[4].Clip[3].Option_B = "";
            Girl[4].Clip[3].Response_A = 2;
            Girl[4].Clip[3].Response_B = 2;
            
            Girl[4].Clip[4].Talk = "It's just a soda.  Nothing special.";
            Girl[4].Clip[4].Option_A = "Ok then, be difficult. I'm just trying to start a conversation.";
            Girl[4].Clip[4].Option_B = "Excuse me bartender, can I get this woman another soda?";
            Girl[4].Clip[4].Response_A = 5;
            Girl[4].Clip[4].Response_B = 6;

            Girl[4].Clip[5].Talk = "Hey Jack!  Can you throw this guy out?  He's bothering me.";
            Girl[4].Clip[5].Option_A = "WRONG";
            Girl[4].Clip[5].Option_B = "";
            Girl[4].Clip[5].Response_A = 4;
            Girl[4].Clip[5].Response_B = 4;

            Girl[4].Clip[6].Talk = "Ummm...  I have a name you know.";
            Girl[4].Clip[6].Option_A = "What might that be?";
            Girl[4].Clip[6].Option_B = "So do I. My name's " + Gamer.SignedInGamers[(PlayerIndex)Primary_Pad].Gamertag + ".";
            Girl[4].Clip[6].Response_A = 7;
            Girl[4].Clip[6].Response_B = 8;

            Girl[4].Clip[7].Talk = "You'll never find out.";
            Girl[4].Clip[7].Option_A = "WRONG";
            Girl[4].Clip[7].Option_B = "";
            Girl[4].Clip[7].Response_A = 6;
            Girl[4].Clip[7].Response_B = 6;

            Girl[4].Clip[8].Talk = "Ok listen, I'll give you one shot to impress me.  Go.";
            Girl[4].Clip[8].Option_A = "MINIGAME";
            Girl[4].Clip[8].Option_B = "";
            Girl[4].Clip[8].Response_A = 8;
            Girl[4].Clip[8].Response_B = 9;
            Girl[4].Clip[8].Minigame_Question = "What joke will impress her?";
            Girl[4].Clip[8].Minigame_Answer_A = "What's blue and fluffy?";
            Girl[4].Clip[8].Minigame_Answer_B = "A Horse goes into a bar and the bartender says";
            Girl[4].Clip[8].Minigame_Answer_X = "Two muffins are in the oven.";
            Girl[4].Clip[8].Minigame_Answer_Y = "Why don't aliens eat clowns?";

            Girl[4].Clip[9].Talk = "Pink fluff holding its breath.  Yeah, I know that one.  Not bad.";
            Girl[4].Clip[9].Option_A = "I have plenty more if you want to hear a few?";
            Girl[4].Clip[9].Option_B = "Does that earn me your name?";
            Girl[4].Clip[9].Response_A = 10;
            Girl[4].Clip[9].Response_B = 11;

            Girl[4].Clip[10].Talk = "No thanks.  One bad joke is good enough for me.  Thanks.";
            Girl[4].Clip[10].Option_A = "WRONG";
            Girl[4].Clip[10].Option_B = "";
            Girl[4].Clip[10].Response_A = 9;
            Girl[4].Clip[10].Response_B = 9;

            Girl[4].Clip[11].Talk = "Yeah.  My name's Jessica.";
            Girl[4].Clip[11].Option_A = "Jessica. I like that name.";
            Girl[4].Clip[11].Option_B = "It's a pleasure to meet you.";
            Girl[4].Clip[11].Response_A = 12;
            Girl[4].Clip[11].Response_B = 13;

            Girl[4].Clip[12].Talk = "Yeah well, I don't like yours so please leave me alone.";
            Girl[4].Clip[12].Option_A = "WRONG";
            Girl[4].Clip[12].Option_B = "";
            Girl[4].Clip[12].Response_A = 11;
            Girl[4].Clip[12].Response_B = 11;

            Girl[4].Clip[13].Talk = "You're going to ask for my number now aren't you?";
            Girl[4].Clip[13].Option_A = "No way, I was just saying hi.";
            Girl[4].Clip[13].Option_B = "Am I that obvious? I thought you were pretty cool, so why not?";
            Girl[4].Clip[13].Response_A = 14;
            Girl[4].Clip[13].Response_B = 15;

            Girl[4].Clip[14].Talk = "You're a liar and I hate liars.  I know what you're doing here.  Get out of my face.";
            Girl[4].Clip[14].Option_A = "WRONG";
            Girl[4].Clip[14].Option_B = "";
            Girl[4].Clip[14].Response_A = 13;
            Girl[4].Clip[14].Response_B = 13;

            Girl[4].Clip[15].Talk = "Ok, here it is, but don't make me regret this.";
            Girl[4].Clip[15].Option_A = "WIN";
            Girl[4].Clip[15].Option_B = "";
            Girl[4].Clip[15].Response_A = 0;
            Girl[4].Clip[15].Response_B = 0;
            #endregion
            #region Concert Girl
            Girl[5].Clip[0].Talk = "That concert was so awesome, don't you think so?";
            Girl[5].Clip[0].Option_A = "Totally.";
            Girl[5].Clip[0].Option_B = "It was the best concert I've ever seen in my life.";
            Girl[5].Clip[0].Response_A = 1;
            Girl[5].Clip[0].Response_B = 2;

            Girl[5].Clip[1].Talk = "For sure. See you later!";
            Girl[5].Clip[1].Option_A = "WRONG";
            Girl[5].Clip[1].Option_B = "";
            Girl[5].Clip[1].Response_A = 0;
            Girl[5].Clip[1].Response_B = 0;

            Girl[5].Clip[2].Talk = "I thought so too.  Hunter Eves is the best band ever.";
            Girl[5].Clip[2].Option_A = "Where are you going now?";
            Girl[5].Clip[2].Option_B = "There's a cool party happening on 5th street. You wanna come?";
            Girl[5].Clip[2].Response_A = 3;
            Girl[5].Clip[2].Response_B = 4;

            Girl[5].Clip[3].Talk = "Well, I'm going to a party now.  It was good talking to you.  Bye.";
            Girl[5].Clip[3].Option_A = "WRONG";
            Girl[5].Clip[3].Option_B = "";
            Girl[5].Clip[3].Response_A = 2;
            Girl[5].Clip[3].Response_B = 2;

            Girl[5].Clip[4].Talk = "Totally.  I'm going to the same one actually.";
            Girl[5].Clip[4].Option_A = "Awesome.";
            Girl[5].Clip[4].Option_B = "I'll walk with you.";
            Girl[5].Clip[4].Response_A = 5;
            Girl[5].Clip[4].Response_B = 6;

            Girl[5].Clip[5].Talk = "Yeah, maybe I'll see you there.  See you.";
            Girl[5].Clip[5].Option_A = "WRONG";
            Girl[5].Clip[5].Option_B = "";
            Girl[5].Clip[5].Response_A = 4;
            Girl[5].Clip[5].Response_B = 4;

            Girl[5].Clip[6].Talk = "Sure, you can keep me safe.  Ok here's a pop quiz for you.  Where was Hunter Eves born?";
            Girl[5].Clip[6].Option_A = "MINIGAME";
            Girl[5].Clip[6].Option_B = "";
            Girl[5].Clip[6].Response_A = 6;
            Girl[5].Clip[6].Response_B = 7;
            Girl[5].Clip[6].Minigame_Question = "Where was Hunter Eves born?";
            Girl[5].Clip[6].Minigame_Answer_A = "Hamilton";
            Girl[5].Clip[6].Minigame_Answer_B = "Fairview";
            Girl[5].Clip[6].Minigame_Answer_X = "Midway";
            Girl[5].Clip[6].Minigame_Answer_Y = "Oak Grove";

            Girl[5].Clip[7].Talk = "Yeah...  That's right!  You really are a fan.";
            Girl[5].Clip[7].Option_A = "Hey, my name's " + Gamer.SignedInGamers[(PlayerIndex)Primary_Pad].Gamertag + ".";
            Girl[5].Clip[7].Option_B = "I'm a bit of a stalker actually. I've been to all of her shows.";
            Girl[5].Clip[7].Response_A = 8;
            Girl[5].Clip[7].Response_B = 9;

            Girl[5].Clip[8].Talk = "Yeah, I don't really do names unless I really know the person.";
            Girl[5].Clip[8].Option_A = "WRONG";
            Girl[5].Clip[8].Option_B = "";
            Girl[5].Clip[8].Response_A = 7;
            Girl[5].Clip[8].Response_B = 7;

            Girl[5].Clip[9].Talk = "Same here.  I'm surprised we haven't run into each other sooner.";
            Girl[5].Clip[9].Option_A = "I guess it wasn't 'meant to be' until now.";
            Girl[5].Clip[9].Option_B = "Do you think I could call you sometime?";
            Girl[5].Clip[9].Response_A = 10;
            Girl[5].Clip[9].Response_B = 11;

            Girl[5].Clip[10].Talk = "Sorry honey, I don't think it was ever 'meant to be'.";
            Girl[5].Clip[10].Option_A = "WRONG";
            Girl[5].Clip[10].Option_B = "";
            Girl[5].Clip[10].Response_A = 9;
            Girl[5].Clip[10].Response_B = 9;

            Girl[5].Clip[11].Talk = "Yeah, I can't see why not.  Here's my number.  And my name's Jessica by the way.";
            Girl[5].Clip[11].Option_A = "WIN";
            Girl[5].Clip[11].Option_B = "";
            Girl[5].Clip[11].Response_A = 0;
            Girl[5].Clip[11].Response_B = 0;
            #endregion
            #region Office Girl
            Girl[6].Clip[0].Talk = "OPENING";
            Girl[6].Clip[0].Option_A = "Come here often?";
            Girl[6].Clip[0].Option_B = "I'm " + Gamer.SignedInGamers[(PlayerIndex)Primary_Pad].Gamertag + ", the full time water manager.";
            Girl[6].Clip[0].Response_A = 1;
            Girl[6].Clip[0].Response_B = 2;

            Girl[6].Clip[1].Talk = "Do you know how many times a day I hear a bad joke?  I'm calling H.R.";
            Girl[6].Clip[1].Option_A = "WRONG";
            Girl[6].Clip[1].Option_B = "";
            Girl[6].Clip[1].Response_A = 0;
            Girl[6].Clip[1].Response_B = 0;

            Girl[6].Clip[2].Talk = "Well water manager, what are you waiting for?  Get me my water.";
            Girl[6].Clip[2].Option_A = "Get your own water, princess.";
            Girl[6].Clip[2].Option_B = "Right away. So what department do you work in?";
            Girl[6].Clip[2].Response_A = 3;
            Girl[6].Clip[2].Response_B = 4;

            Girl[6].Clip[3].Talk = "You know what wise guy?  You're fired!";
            Girl[6].Clip[3].Option_A = "WRONG";
            Girl[6].Clip[3].Option_B = "";
            Girl[6].Clip[3].Response_A = 2;
            Girl[6].Clip[3].Response_B = 2;

            Girl[6].Clip[4].Talk = "I work in Marketing.  And you're not really the water manager are you?";
            Girl[6].Clip[4].Option_A = "You got me. I'm the boss' son.";
            Girl[6].Clip[4].Option_B = "I'm the new I.T. guy. I'm a geek, I admit it.";
            Girl[6].Clip[4].Response_A = 5;
            Girl[6].Clip[4].Response_B = 6;

            Girl[6].Clip[5].Talk = "I don't think the boss' son would be dressed like that.  Nice try.";
            Girl[6].Clip[5].Option_A = "WRONG";
            Girl[6].Clip[5].Option_B = "";
            Girl[6].Clip[5].Response_A = 4;
            Girl[6].Clip[5].Response_B = 4;

            Girl[6].Clip[6].Talk = "Ok geek, well thanks for the water.  I should get back to my desk now.";
            Girl[6].Clip[6].Option_A = "Wait, what's your name?";
            Girl[6].Clip[6].Option_B = "Hold on, you forgot to tip me.";
            Girl[6].Clip[6].Response_A = 7;
            Girl[6].Clip[6].Response_B = 8;

            Girl[6].Clip[7].Talk = "You're just going to have to find out on your own.  Later.";
            Girl[6].Clip[7].Option_A = "WRONG";
            Girl[6].Clip[7].Option_B = "";
            Girl[6].Clip[7].Response_A = 6;
            Girl[6].Clip[7].Response_B = 6;

            Girl[6].Clip[8].Talk = "Oh...  So I'm supposed to tip the water manager now?  Hmm, I see.  Don't eat yellow snow.";
            Girl[6].Clip[8].Option_A = "Thanks, I hope you choke on your water.";
            Girl[6].Clip[8].Option_B = "Hey, how about your name?";
            Girl[6].Clip[8].Response_A = 9;
            Girl[6].Clip[8].Response_B = 10;

            Girl[6].Clip[9].Talk = "At first I thought you were being funny, but now, you can kiss your job goodbye!";
            Girl[6].Clip[9].Option_A = "WRONG";
            Girl[6].Clip[9].Option_B = "";
            Girl[6].Clip[9].Response_A = 8;
            Girl[6].Clip[9].Response_B = 8;

            Girl[6].Clip[10].Talk = "Yeah, ok.  My name's Jessica.";
            Girl[6].Clip[10].Option_A = "Jessica, that's a pretty name.";
            Girl[6].Clip[10].Option_B = "So can I look your number up in the company directory?";
            Girl[6].Clip[10].Response_A = 11;
            Girl[6].Clip[10].Response_B = 12;

            Girl[6].Clip[11].Talk = "That's inappropriate for the office.  H.R!";
            Girl[6].Clip[11].Option_A = "WRONG";
            Girl[6].Clip[11].Option_B = "";
            Girl[6].Clip[11].Response_A = 10;
            Girl[6].Clip[11].Response_B = 10;

            Girl[6].Clip[12].Talk = "I'll do one better.  If you can answer this correctly I'll give you my cell number.  Where do I like to go before I start work every day?";
            Girl[6].Clip[12].Option_A = "MINIGAME";
            Girl[6].Clip[12].Option_B = "";
            Girl[6].Clip[12].Response_A = 12;
            Girl[6].Clip[12].Response_B = 13;
            Girl[6].Clip[12].Minigame_Question = "Where do I like to go every day before work?";
            Girl[6].Clip[12].Minigame_Answer_A = "to the park";
            Girl[6].Clip[12].Minigame_Answer_B = "for a coffee";
            Girl[6].Clip[12].Minigame_Answer_X = "for a jog";
            Girl[6].Clip[12].Minigame_Answer_Y = "for breakfast";

            Girl[6].Clip[13].Talk = "That was the most random question and you actually got it right.  How did you do that?";
            Girl[6].Clip[13].Option_A = "I got lucky.";
            Girl[6].Clip[13].Option_B = "I go for a jog in the same park every morning.";
            Girl[6].Clip[13].Response_A = 14;
            Girl[6].Clip[13].Response_B = 15;

            Girl[6].Clip[14].Talk = "I don't believe in luck.  You're a stalker aren't you?  You sick, sick person, you!";
            Girl[6].Clip[14].Option_A = "WRONG";
            Girl[6].Clip[14].Option_B = "";
            Girl[6].Clip[14].Response_A = 13;
            Girl[6].Clip[14].Response_B = 13;

            Girl[6].Clip[15].Talk = "Wow, good job.  Here's my number.  Call me anytime.";
            Girl[6].Clip[15].Option_A = "WIN";
            Girl[6].Clip[15].Option_B = "";
            Girl[6].Clip[15].Response_A = 0;
            Girl[6].Clip[15].Response_B = 0;
            #endregion
            #region Airport Girl
            Girl[7].Clip[0].Talk = "OPENING";
            Girl[7].Clip[0].Option_A = "Hey, was your flight delayed as well?";
            Girl[7].Clip[0].Option_B = "Excuse me, you can't leave your bag over there unattended to.";
            Girl[7].Clip[0].Response_A = 1;
            Girl[7].Clip[0].Response_B = 2;

            Girl[7].Clip[1].Talk = "Please do not talk to me, you slimy sleaze ball.";
            Girl[7].Clip[1].Option_A = "WRONG";
            Girl[7].Clip[1].Option_B = "";
            Girl[7].Clip[1].Response_A = 0;
            Girl[7].Clip[1].Response_B = 0;

            Girl[7].Clip[2].Talk = "Who are you?  Security?  Why do you care?";
            Girl[7].Clip[2].Option_A = "I care because I wanted an excuse to talk to you.";
            Girl[7].Clip[2].Option_B = "I care because that security guy over there is about to take it.";
            Girl[7].Clip[2].Response_A = 3;
            Girl[7].Clip[2].Response_B = 4;

            Girl[7].Clip[3].Talk = "Yeah well now I want an excuse to never hear from you again.  Maybe I'll leave you unattended and someone can take you away from me.";
            Girl[7].Clip[3].Option_A = "WRONG";
            Girl[7].Clip[3].Option_B = "";
            Girl[7].Clip[3].Response_A = 2;
            Girl[7].Clip[3].Response_B = 2;

            Girl[7].Clip[4].Talk = "Oh, thanks so much.  I didn't see him there.  I was just leaving it there because it's so heavy.";
            Girl[7].Clip[4].Option_A = "I can help you carry it if you want.";
            Girl[7].Clip[4].Option_B = "Flying is a huge pain, isn't it?";
            Girl[7].Clip[4].Response_A = 5;
            Girl[7].Clip[4].Response_B = 6;

            Girl[7].Clip[5].Talk = "No thanks, I don't like to trust strangers with my personal belongings.";
            Girl[7].Clip[5].Option_A = "WRONG";
            Girl[7].Clip[5].Option_B = "";
            Girl[7].Clip[5].Response_A = 4;
            Girl[7].Clip[5].Response_B = 4;

            Girl[7].Clip[6].Talk = "You're telling me, and I'm terrified of flying.  I would drive across the ocean if I could.";
            Girl[7].Clip[6].Option_A = "Flying scares me too.";
            Girl[7].Clip[6].Option_B = "There's like way less plane crashes than car crashes.";
            Girl[7].Clip[6].Response_A = 7;
            Girl[7].Clip[6].Response_B = 8;

            Girl[7].Clip[7].Talk = "Ok, don't do the whole, 'say whatever I want to hear routine'.  Frankly I don't care what scares you.";
            Girl[7].Clip[7].Option_A = "WRONG";
            Girl[7].Clip[7].Option_B = "";
            Girl[7].Clip[7].Response_A = 6;
            Girl[7].Clip[7].Response_B = 6;

            Girl[7].Clip[8].Talk = "Really?  How many plane crashes are there each year?";
            Girl[7].Clip[8].Option_A = "MINIGAME";
            Girl[7].Clip[8].Option_B = "";
            Girl[7].Clip[8].Response_A = 8;
            Girl[7].Clip[8].Response_B = 9;
            Girl[7].Clip[8].Minigame_Question = "On average how many plane crashes are there each year?";
            Girl[7].Clip[8].Minigame_Answer_A = "36";
            Girl[7].Clip[8].Minigame_Answer_B = "11";
            Girl[7].Clip[8].Minigame_Answer_X = "48";
            Girl[7].Clip[8].Minigame_Answer_Y = "67";

            Girl[7].Clip[9].Talk = "Oh, that's a lot.  I thought you were trying to calm me down.";
            Girl[7].Clip[9].Option_A = "Oops sorry about that.";
            Girl[7].Clip[9].Option_B = "I'm trying to get your number, not calm you down";
            Girl[7].Clip[9].Response_A = 10;
            Girl[7].Clip[9].Response_B = 11;

            Girl[7].Clip[10].Talk = "I would leave now if you knew what was good for you.  I know karate and can knock you out in a second.";
            Girl[7].Clip[10].Option_A = "WRONG";
            Girl[7].Clip[10].Option_B = "";
            Girl[7].Clip[10].Response_A = 9;
            Girl[7].Clip[10].Response_B = 9;

            Girl[7].Clip[11].Talk = "Well you go about it in a very strange way.  You might want to practice that a little more.";
            Girl[7].Clip[11].Option_A = "Sorry, I didn't mention my name. I'm " + Gamer.SignedInGamers[(PlayerIndex)Primary_Pad].Gamertag + ".";
            Girl[7].Clip[11].Option_B = "I'm practicing on you right now.";
            Girl[7].Clip[11].Response_A = 12;
            Girl[7].Clip[11].Response_B = 13;

            Girl[7].Clip[12].Talk = "Look, I'm not big on this whole small talk thing, so just leave me alone!";
            Girl[7].Clip[12].Option_A = "WRONG";
            Girl[7].Clip[12].Option_B = "";
            Girl[7].Clip[12].Response_A = 11;
            Girl[7].Clip[12].Response_B = 11;

            Girl[7].Clip[13].Talk = "Really, is that all I am?  Practice?";
            Girl[7].Clip[13].Option_A = "You're everything to me.";
            Girl[7].Clip[13].Option_B = "You're the final stage. If I get your number I win?"; 
            Girl[7].Clip[13].Response_A = 14;
            Girl[7].Clip[13].Response_B = 15;

            Girl[7].Clip[14].Talk = "Ok, so how about you take it back a notch?  You're coming on way too strong.  I don't like to make friends at airports so back off.";
            Girl[7].Clip[14].Option_A = "WRONG";
            Girl[7].Clip[14].Option_B = "";
            Girl[7].Clip[14].Response_A = 13;
            Girl[7].Clip[14].Response_B = 13;

            Girl[7].Clip[15].Talk = "What do you win?";
            Girl[7].Clip[15].Option_A = "Your phone number.";
            Girl[7].Clip[15].Option_B = "I don't know, you tell me.";
            Girl[7].Clip[15].Response_A = 16;
            Girl[7].Clip[15].Response_B = 17;

            Girl[7].Clip[16].Talk = "You wish!  That's totally creepy.  You're creepy.  And you make me feel sick in my mouth.";
            Girl[7].Clip[16].Option_A = "WRONG";
            Girl[7].Clip[16].Option_B = "";
            Girl[7].Clip[16].Response_A = 15;
            Girl[7].Clip[16].Response_B = 15;

            Girl[7].Clip[17].Talk = "My name.  Hi, I'm Jessica.";
            Girl[7].Clip[17].Option_A = "Hi Jessica, it's a pleasure to meet you.";
            Girl[7].Clip[17].Option_B = "So Jessica, do you think I can call you sometime?";
            Girl[7].Clip[17].Response_A = 18;
            Girl[7].Clip[17].Response_B = 19;

            Girl[7].Clip[18].Talk = "Oh, I have to check into my flight now.  It was nice to meet you.";
            Girl[7].Clip[18].Option_A = "WRONG";
            Girl[7].Clip[18].Option_B = "";
            Girl[7].Clip[18].Response_A = 17;
            Girl[7].Clip[18].Response_B = 17;

            Girl[7].Clip[19].Talk = "Yeah, I think so.  Here's my number.  I gotta go now.  I have to go check into my flight.  Talk to you soon.";
            Girl[7].Clip[19].Option_A = "WIN";
            Girl[7].Clip[19].Option_B = "";
            Girl[7].Clip[19].Response_A = 0;
            Girl[7].Clip[19].Response_B = 0;
            #endregion
        }
        void Splash_Nav()
        {
            Splash_Counter++;
            // Sound on the first splash frame. The fade to the title starts at frame 120, about 2
            // s at 60 Hz.
            if (Splash_Counter == 1) MySoundBank.PlayCue("dalsaza");
            if (Splash_Counter == 120) FadeTo(state.Title);
        }
        void Splash_Draw()
        {
            spriteBatch.Draw(image_sdg_coin, new Vector2(640, 360), null, Color.White, MathHelper.ToRadians(Coin), new Vector2(image_sdg_coin.Width / 2, image_sdg_coin.Height / 2), 1, SpriteEffects.None, 0);
            spriteBatch.Draw(image_sdg_logo, new Vector2(640, 360), null, Color.White, 0, new Vector2(image_sdg_logo.Width / 2, image_sdg_logo.Height / 2), 1, SpriteEffects.None, 0);
        }
        void Title_Nav()
        {
            if (Press_Start)
            {
                // Back must be released on all four pads before this screen reads Start or Back.
                // Otherwise a Back press carried over from another screen would exit the game at
                // once.
                if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Released && GamePad.GetState(PlayerIndex.Two).Buttons.Back == ButtonState.Released && GamePad.GetState(PlayerIndex.Three).Buttons.Back == ButtonState.Released && GamePad.GetState(PlayerIndex.Four).Buttons.Back == ButtonState.Released) Back_Pressed = false;
                if (!Back_Pressed)
                {
                    // Whichever pad presses Start first becomes Primary_Pad. All later input and
                    // the profile checks use only that pad.
                    for (int a = 0; a < 4; a++)
                    {
                        Control = GamePad.GetState((PlayerIndex)a);
                        if (Control.Buttons.Start == ButtonState.Pressed)
                        {
                            // CreateData clears in-memory progress before the profile's save is
                            // loaded. The cleared flags make Check_Profile start the sign-in and
                            // load sequence.
                            if (Uses_Data)
                            {
                                CreateData();
                                Signed_In = false;
                                DataLoaded = false;

                                StorageDeviceSelected = false;
                            }
                            else
                            {
                                Signed_In = true;
                                DataLoaded = true;
                            }
                            Press_Start = false;

                            Primary_Pad = a;
                            MySoundBank.PlayCue("click");
                            break;
                        }
                        if (Control.Buttons.Back == ButtonState.Pressed) Exit();
                    }
                }
                // Drives the pulsing "PRESS START" scale, 0.75 ± 0.05 through Math.Sin.
                Pulse += 0.1f;
                if (Pulse >= 360) Pulse -= 360;
            }
            else
            {
                // The menu stays inert until a profile is signed in and its data loaded, and while
                // a save is pending, so no screen can change under an ongoing save.
                if (Signed_In && DataLoaded && SaveGameRequested == 0)
                {
                    Control = GamePad.GetState((PlayerIndex)Primary_Pad);
                    if (Control.Buttons.LeftShoulder == ButtonState.Released) LB_Pressed = false;
                    if (Control.Buttons.A == ButtonState.Released) A_Pressed = false;
                    if (Control.Buttons.B == ButtonState.Released) B_Pressed = false;
                    if (Control.Buttons.LeftShoulder == ButtonState.Pressed)
                    {
                        if (!LB_Pressed)
                        {
                            if (Music_Is_On)
                            {
                                Music_Is_On = false;
                                // Turning music off stops the cue immediately. Turning it on lets
                                // Play_Music start the next track on its next call.
                                if (Music.IsPlaying) Music.Stop(AudioStopOptions.Immediate);
                            }
                            else Music_Is_On = true;
                            MySoundBank.PlayCue("click");
                            LB_Pressed = true;
                        }
                    }
                    else if (Control.Buttons.A == ButtonState.Pressed)
                    {
                        if (!A_Pressed)
                        {
                            // Rebuilt here because the dialogue text includes the current
                            // gamertag.
                            Init_Clips();
                            player.Stop();
                            FadeTo(state.Map);
                            MySoundBank.PlayCue("click");
                            A_Pressed = true;
                        }
                    }
                    else if (Control.Buttons.X == ButtonState.Pressed)
                    {
                        FadeTo(state.Help);
                        MySoundBank.PlayCue("click");
                    }
                    else if (Control.Buttons.Y == ButtonState.Pressed)
                    {
                        player.Stop();
                        FadeTo(state.SDG);
                        MySoundBank.PlayCue("click");
                    }
                    else if (Control.Buttons.B == ButtonState.Pressed)
                    {
                        if (!B_Pressed)
                        {
                            if (Guide.IsTrialMode)
                            {
                                // The Marketplace needs a signed-in LIVE profile that is allowed
                                // to buy content. Otherwise the player gets an explanatory message
                                // instead.
                                if (Gamer.SignedInGamers[(PlayerIndex)Primary_Pad] != null && Gamer.SignedInGamers[(PlayerIndex)Primary_Pad].IsSignedInToLive && Gamer.SignedInGamers[(PlayerIndex)Primary_Pad].Privileges.AllowPurchaseContent)
                                {
                                    MySoundBank.PlayCue("click");
                                    Guide.ShowMarketplace((PlayerIndex)Primary_Pad);
                                }
                                else Error_Call((PlayerIndex)Primary_Pad, "MESSAGE FOR PLAYER " + (Primary_Pad + 1), "A signed in gamer profile is required to unlock the full game.  A LIVE profile is also required.  There are no profiles currently signed in, or the profile is not signed in to LIVE.", new List<string> { "Ok" }, MessageBoxIcon.Alert);
                            }
                            B_Pressed = true;
                        }
                    }
                    else if (Control.Buttons.Back == ButtonState.Pressed)
                    {
                        // Sets Back_Pressed so the same Back press is not read again as Exit on
                        // the Press Start screen.
                        Press_Start = true;
                        MySoundBank.PlayCue("click");
                        Back_Pressed = true;
                    }
                }
            }
        }
        void Title_Draw()
        {
            spriteBatch.Draw(image_title, Vector2.Zero, Color.White);

            if (Press_Start) spriteBatch.DrawString(Font, "PRESS START", new Vector2(275, 160), Text_Color, 0, new Vector2(Font.MeasureString("PRESS START").X / 2, Font.MeasureString("0").Y / 2), 0.75f + (float)Math.Sin(Pulse) / 20, SpriteEffects.None, 0);
            else if (Signed_In && DataLoaded && SaveGameRequested == 0) Draw_Main_Menu();

            // The intro keeps its last frame on screen after it stops, because videoTexture is
            // only refreshed while the player runs.
            if (player.State != MediaState.Stopped) videoTexture = player.GetTexture();
            spriteBatch.Draw(videoTexture, new Vector2(128, 345), null, Color.White, 0, Vector2.Zero, 0.7f, SpriteEffects.None, 0);

            spriteBatch.Draw(image_control_back, new Vector2(128, 648 - image_control_back.Height / 2), null, Color.White, 0, new Vector2(0, image_control_back.Height / 2), 1, SpriteEffects.None, 0);
            if (Press_Start) spriteBatch.DrawString(Font, "EXIT", new Vector2(128 + image_control_back.Width + 5, 648 - image_control_back.Height / 2 + 2), Text_Color, 0, new Vector2(0, Font.MeasureString("0").Y / 2), 0.75f, SpriteEffects.None, 0);
            else spriteBatch.DrawString(Font, "NEW PROFILE", new Vector2(128 + image_control_back.Width + 5, 648 - image_control_back.Height / 2 + 2), Text_Color, 0, new Vector2(0, Font.MeasureString("0").Y / 2), 0.75f, SpriteEffects.None, 0);
        }
        void SDG_Init()
        {
            // The carousel starts on the middle cover, 22 / 2 = 11.
            SDG.Image = image_covers.Length / 2;
            // Thumbnail strip: 1152 px split over 22 covers, about 52 px per cover. Scale maps a
            // 1280-px-wide image onto one slot.
            SDG.Width = 1152 / image_covers.Length;
            SDG.Scale = SDG.Width / 1280f;
        }
        void SDG_Nav()
        {
            Control = GamePad.GetState((PlayerIndex)Primary_Pad);

            if (Control.Buttons.Back == ButtonState.Released) Back_Pressed = false;
            if (Control.Buttons.A == ButtonState.Released) SDG.A_Pressed = false;
            if (Control.Buttons.B == ButtonState.Released) SDG.B_Pressed = false;

            // A carousel step moves Move_Amount by Move_Speed each frame until Move_Duration is
            // used up. It finishes only when Move_Duration lands exactly on 0, so Duration_Max
            // must be a whole multiple of both Speed_Dpad and Speed_LS.
            if (SDG.Move_Duration > 0)
            {
                SDG.Move_Duration -= Math.Abs(SDG.Move_Speed);
                SDG.Move_Amount += SDG.Move_Speed;

                if (SDG.Move_Duration == 0)
                {
                    // A negative speed slides covers left and advances to the next cover, wrapping
                    // from the last to 0. A positive speed goes back, wrapping from 0 to the last.
                    if (SDG.Move_Speed < 0)
                    {
                        SDG.Image++;
                        if (SDG.Image > image_covers.Length - 1) SDG.Image = 0;
                    }
                    else
                    {
                        SDG.Image--;
                        if (SDG.Image < 0) SDG.Image = image_covers.Length - 1;
                    }
                    SDG.Move_Amount = 0;
                }
            }
            else SDG.Move_Amount = 0;

            if (Control.DPad.Left == ButtonState.Pressed)
            {
                // A new step is accepted only when no step is running and the zoomed cover has
                // fully shrunk back.
                if (SDG.Zoom_Timer == 0 && SDG.Move_Duration == 0)
                {
                    SDG.Move_Duration = SDG.Duration_Max;
                    SDG.Move_Speed = SDG.Speed_Dpad;
                    SDG.Move_Amount = 0;
                    MySoundBank.PlayCue("nav");
                }
            }
            else if (Control.DPad.Right == ButtonState.Pressed)
            {
                if (SDG.Zoom_Timer == 0 && SDG.Move_Duration == 0)
                {
                    SDG.Move_Duration = SDG.Duration_Max;
                    SDG.Move_Speed = -SDG.Speed_Dpad;
                    SDG.Move_Amount = 0;
                    MySoundBank.PlayCue("nav");
                }
            }
            else if (Control.ThumbSticks.Left.X != 0)
            {
                if (SDG.Zoom_Timer == 0 && SDG.Move_Duration == 0)
                {
                    if (Control.ThumbSticks.Left.X < 0)
                    {
                        SDG.Move_Duration = SDG.Duration_Max;
                        SDG.Move_Speed = SDG.Speed_LS;
                        SDG.Move_Amount = 0;
                        MySoundBank.PlayCue("nav");
                    }
                    if (Control.ThumbSticks.Left.X > 0)
                    {
                        SDG.Move_Duration = SDG.Duration_Max;
                        SDG.Move_Speed = -SDG.Speed_LS;
                        SDG.Move_Amount = 0;
                        MySoundBank.PlayCue("nav");
                    }
                }
            }
            else if (Control.Buttons.Back == ButtonState.Pressed)
            {
                if (!Back_Pressed)
                {
                    // Back first closes a zoomed cover. It leaves the screen only once nothing is
                    // zoomed or shrinking.
                    if (SDG.Move_Duration == 0 && SDG.Is_Zoomed) SDG.Is_Zoomed = false;
                    else if (SDG.Zoom_Timer == 0) FadeTo(state.Title);
                    MySoundBank.PlayCue("click");
                    Back_Pressed = true;
                }
            }
            else if (Control.Buttons.A == ButtonState.Pressed)
            {
                if (SDG.Move_Duration == 0 && !SDG.A_Pressed)
                {
                    if (!SDG.Is_Zoomed)
                    {
                        SDG.Is_Zoomed = true;
                        SDG.Zoom_Timer = 0;
                    }
                    else SDG.Is_Zoomed = false;
                    MySoundBank.PlayCue("click");
                    SDG.A_Pressed = true;
                }
            }
            else if (Control.Buttons.B == ButtonState.Pressed)
            {
                if (SDG.Move_Duration == 0 && !SDG.B_Pressed && SDG.Is_Zoomed)
                {
                    SDG.Is_Zoomed = false;
                    MySoundBank.PlayCue("click");
                    SDG.B_Pressed = true;
                }
            }

            if (SDG.Is_Zoomed)
            {
                if (SDG.Zoom_Timer < SDG.Zoom_Timer_Max) SDG.Zoom_Timer++;
            }
            else if (SDG.Zoom_Timer > 0) SDG.Zoom_Timer--;
        }
        void SDG_Draw()
        {
            int y = 300;
            int offset = 154;
            spriteBatch.Draw(image_sdg_back, Vector2.Zero, Color.White);
            spriteBatch.Draw(image_sdg_coin, new Vector2(640, 467), null, Color.White, MathHelper.ToRadians(Coin), new Vector2(image_sdg_coin.Width / 2, image_sdg_coin.Height / 2), 1, SpriteEffects.None, 0);
            spriteBatch.Draw(image_sdg_logo, new Vector2(640, 467), null, Color.White, 0, new Vector2(image_sdg_logo.Width / 2, image_sdg_logo.Height / 2), 1, SpriteEffects.None, 0);

            spriteBatch.Draw(image_sdg_bar, new Vector2(640 - image_sdg_bar.Width / 2, 72), Color.White);
            spriteBatch.DrawString(Font, Titles[SDG.Image], new Vector2(640, 72 + image_sdg_bar.Height / 2), Color.White, 0, new Vector2(Font.MeasureString(Titles[SDG.Image]).X / 2, Font.MeasureString("0").Y / 2), 1, SpriteEffects.None, 0);

            for (int a = 0; a < image_covers.Length; a++)
            {
                if (SDG.Move_Duration > 0)
                {
                    // Covers sit Duration_Max px apart around x = 640, offset by Move_Amount, so
                    // one step slides the row by exactly one slot. Side covers shrink 0.0001 per
                    // pixel from the centre; for example, 200 px away gives 0.25 − 0.02 = 0.23.
                    // The current cover eases from 0.3 down to its side size while the incoming
                    // one grows to 0.3.
                    if (a == SDG.Image) spriteBatch.Draw(image_covers[a], new Vector2(640 + a * SDG.Duration_Max - SDG.Image * SDG.Duration_Max + SDG.Move_Amount, y), null, Color.White, 0, new Vector2(image_covers[a].Width / 2, image_covers[a].Height / 2), MathHelper.Lerp(0.25f - 0.0001f * Math.Abs(640 + a * SDG.Duration_Max - SDG.Image * SDG.Duration_Max + SDG.Move_Amount - 640), 0.3f, (float)SDG.Move_Duration / SDG.Duration_Max), SpriteEffects.None, 0);
                    else if (SDG.Move_Amount < 0 && a == SDG.Image + 1) spriteBatch.Draw(image_covers[a], new Vector2(640 + a * SDG.Duration_Max - SDG.Image * SDG.Duration_Max + SDG.Move_Amount, y), null, Color.White, 0, new Vector2(image_covers[a].Width / 2, image_covers[a].Height / 2), MathHelper.Lerp(0.3f, 0.25f - 0.0001f * Math.Abs(640 + a * SDG.Duration_Max - SDG.Image * SDG.Duration_Max + SDG.Move_Amount - 640), (float)SDG.Move_Duration / SDG.Duration_Max), SpriteEffects.None, 0);
                    else if (SDG.Move_Amount > 0 && a == SDG.Image - 1) spriteBatch.Draw(image_covers[a], new Vector2(640 + a * SDG.Duration_Max - SDG.Image * SDG.Duration_Max + SDG.Move_Amount, y), null, Color.White, 0, new Vector2(image_covers[a].Width / 2, image_covers[a].Height / 2), MathHelper.Lerp(0.3f, 0.25f - 0.0001f * Math.Abs(640 + a * SDG.Duration_Max - SDG.Image * SDG.Duration_Max + SDG.Move_Amount - 640), (float)SDG.Move_Duration / SDG.Duration_Max), SpriteEffects.None, 0);
                    else spriteBatch.Draw(image_covers[a], new Vector2(640 + a * SDG.Duration_Max - SDG.Image * SDG.Duration_Max + SDG.Move_Amount, y), null, Color.White, 0, new Vector2(image_covers[a].Width / 2, image_covers[a].Height / 2), 0.25f - 0.0001f * Math.Abs(640 + a * SDG.Duration_Max - SDG.Image * SDG.Duration_Max + SDG.Move_Amount - 640), SpriteEffects.None, 0);
                }
                else spriteBatch.Draw(image_covers[a], new Vector2(640 + a * SDG.Duration_Max - SDG.Image * SDG.Duration_Max + SDG.Move_Amount, y), null, Color.White, 0, new Vector2(image_covers[a].Width / 2, image_covers[a].Height / 2), 0.25f - 0.0001f * Math.Abs(640 + a * SDG.Duration_Max - SDG.Image * SDG.Duration_Max + SDG.Move_Amount - 640), SpriteEffects.None, 0);
            }
            // The centre cover is drawn again after the loop so it sits above its neighbours.
            if (SDG.Move_Duration == 0) spriteBatch.Draw(image_covers[SDG.Image], new Vector2(640, y), null, Color.White, 0, new Vector2(image_covers[SDG.Image].Width / 2, image_covers[SDG.Image].Height / 2), 0.3f, SpriteEffects.None, 0);
            else
            {
                int a;
                if (SDG.Move_Speed < 0) a = SDG.Image + 1;
                else a = SDG.Image - 1;
                if (a < 0) a = image_covers.Length - 1;
                if (a > image_covers.Length - 1) a = 0;
                spriteBatch.Draw(image_covers[a], new Vector2(640 + a * SDG.Duration_Max - SDG.Image * SDG.Duration_Max + SDG.Move_Amount, y), null, Color.White, 0, new Vector2(image_covers[a].Width / 2, image_covers[a].Height / 2), MathHelper.Lerp(0.3f, 0.25f - 0.0001f * Math.Abs(640 + a * SDG.Duration_Max - SDG.Image * SDG.Duration_Max + SDG.Move_Amount - 640), (float)SDG.Move_Duration / SDG.Duration_Max), SpriteEffects.None, 0);
            }

            for (int a = 0; a < image_covers.Length; a++)
            {
                spriteBatch.Draw(image_covers[a], new Vector2(64 + a * SDG.Width, offset), null, Color.White, 0, new Vector2(0, image_covers[a].Height / 2), SDG.Scale, SpriteEffects.None, 0);
            }

            // The arrow points at the current cover's thumbnail in the strip.
            spriteBatch.Draw(image_sdg_arrow, new Vector2(64 + image_covers[0].Width / 2 * SDG.Scale + SDG.Image * SDG.Width, offset + image_covers[0].Height / 2 * SDG.Scale), null, Color.LightGreen, 0, new Vector2(image_sdg_arrow.Width / 2, 0), 1, SpriteEffects.None, 0);
            spriteBatch.Draw(image_sdg_controls, new Vector2(640, 648 - image_sdg_controls.Height), null, Color.White, 0, new Vector2(image_sdg_controls.Width / 2, 0), 1, SpriteEffects.None, 0);

            spriteBatch.Draw(image_control_back, new Vector2(128, 648 - image_control_back.Height / 2), null, Color.White, 0, new Vector2(0, image_control_back.Height / 2), 1, SpriteEffects.None, 0);
            spriteBatch.DrawString(Font, "BACK", new Vector2(128 + image_control_back.Width + 5, 648 - image_control_back.Height / 2 + 2), Color.White, 0, new Vector2(0, Font.MeasureString("0").Y / 2), 0.75f, SpriteEffects.None, 0);

            if (SDG.Zoom_Timer > 0) spriteBatch.Draw(image_covers[SDG.Image], Vector2.Lerp(new Vector2(640, y), new Vector2(640, 360), SDG.Zoom_Timer / SDG.Zoom_Timer_Max), null, Color.White, 0, new Vector2(image_covers[SDG.Image].Width / 2, image_covers[SDG.Image].Height / 2), MathHelper.Lerp(0.3f, 1f, SDG.Zoom_Timer / SDG.Zoom_Timer_Max), SpriteEffects.None, 0);
        }
        void Play_Nav()
        {
            Control = GamePad.GetState((PlayerIndex)Primary_Pad);

            // A dropped controller raises a message box, which halts game logic in Update until it
            // is dismissed.
            if (!Control.IsConnected && Gamer.SignedInGamers[(PlayerIndex)Primary_Pad] != null) Error_Call((PlayerIndex)Primary_Pad, "CONTROLLER " + (Primary_Pad + 1) + " DISCONNECTED", "Your Xbox 360 Controller has become disconnected!", new List<string> { "Ok" }, MessageBoxIcon.Alert);
            if (Control.Buttons.Start == ButtonState.Released) Start_Pressed = false;
            if (Control.Buttons.Start == ButtonState.Pressed)
            {
                if (!Start_Pressed)
                {
                    if (!Pause)
                    {
                        Pause_Game();
                        MySoundBank.PlayCue("click");
                    }
                    else
                    {
                        UnPause_Game();
                        MySoundBank.PlayCue("click");
                    }
                    Start_Pressed = true;
                }
            }
            if (!Pause)
            {
                if (player.State == MediaState.Stopped)
                {
                    // The replay hint is offered after any clip except the initial "OPENING"
                    // screen, which has no video to replay.
                    if (Girl[Pointer.Selected].Clip[Video_Number].Talk != "OPENING" || (Girl[Pointer.Selected].Clip[Video_Number].Talk == "OPENING" && Video_Number > 0)) Replay_Show = true;
                    if (Girl[Pointer.Selected].Clip[Video_Number].Talk == "OPENING" && Video_Number == 0) Replay_Show = false;
                    // Once the win video has finished, the phone step takes over input from the
                    // dialogue.
                    if (Phone.Active) Phone_Nav();
                    else
                    {
                        if (Girl[Pointer.Selected].Clip[Video_Number].Option_A == "WIN")
                        {
                            // Returning to the map is blocked until the save countdown has
                            // finished, so the player cannot leave a stage while its score is
                            // still unsaved.
                            if (!Save_Waiting && SaveGameRequested == 0)
                            {
                                if (Control.Buttons.A == ButtonState.Released) A_Pressed = false;
                                if (Control.Buttons.A == ButtonState.Pressed)
                                {
                                    if (!A_Pressed)
                                    {
                                        FadeTo(state.Map);
                                        MySoundBank.PlayCue("click");
                                        A_Pressed = true;
                                    }
                                }
                            }
                            // Checked after the A handling, so the frame that starts the save
                            // cannot also accept A.
                            if (Save_Waiting)
                            {
                                Save_Waiting = false;
                                SaveGameRequested = 120;
                            }

                            Pointer.Card_Y += (Pointer.Card_Target_Y - Pointer.Card_Y) / 5;
                        }
                        else if (Girl[Pointer.Selected].Clip[Video_Number].Option_A == "WRONG")
                        {
                            if (Control.Buttons.A == ButtonState.Released) A_Pressed = false;
                            if (Control.Buttons.X == ButtonState.Released) X_Pressed = false;
                            if (Control.Buttons.A == ButtonState.Pressed)
                            {
                                if (!A_Pressed)
                                {
                                    Question_Asked = true;
                                    // Check_Wrong_Answer reads Video_Number, so it must run before
                                    // Video_Number moves on. Here it records the "WRONG" clip
                                    // itself. Each distinct wrong clip counts once, however often
                                    // it is reached.
                                    Check_Wrong_Answer();
                                    Video_Number = Girl[Pointer.Selected].Clip[Video_Number].Response_A;
                                    // Leaving a "WRONG" clip passes false, so the earlier question
                                    // comes back with its buttons in the same order the player
                                    // just saw.
                                    Play_New_Clip(false);
                                    MySoundBank.PlayCue("click");
                                    A_Pressed = true;
                                }
                            }
                            else if (Control.Buttons.X == ButtonState.Pressed) Replay_Video();
                        }
                        else
                        if (Girl[Pointer.Selected].Clip[Video_Number].Option_A == "MINIGAME")
                        {
                            if (Control.Buttons.A == ButtonState.Released) A_Pressed = false;
                            if (Control.Buttons.B == ButtonState.Released) B_Pressed = false;
                            if (Control.Buttons.X == ButtonState.Released) X_Pressed = false;
                            if (Control.Buttons.Y == ButtonState.Released) Y_Pressed = false;
                            if (Control.Buttons.A == ButtonState.Pressed)
                            {
                                if (!A_Pressed)
                                {
                                    Question_Asked = true;
                                    // Minigame_Answer holds the shuffled answers in button order:
                                    // A, B, X, Y. A wrong pick records the minigame clip as a
                                    // mistake and, through Response_A, replays the same question.
                                    // A right pick goes on to Response_B.
                                    if (Minigame_Answer[0] != Right_Answer)
                                    {
                                        Check_Wrong_Answer();
                                        Video_Number = Girl[Pointer.Selected].Clip[Video_Number].Response_A;
                                        Wrong = Wrong_Max;
                                    }
                                    else Video_Number = Girl[Pointer.Selected].Clip[Video_Number].Response_B;
                                    Play_New_Clip(true);
                                    MySoundBank.PlayCue("click");
                                    A_Pressed = true;
                                }
                            }
                            else if (Control.Buttons.B == ButtonState.Pressed)
                            {
                                Question_Asked = true;
                                if (!B_Pressed)
                                {
                                    if (Minigame_Answer[1] != Right_Answer)
                                    {
                                        Check_Wrong_Answer();
                                        Video_Number = Girl[Pointer.Selected].Clip[Video_Number].Response_A;
                                        Wrong = Wrong_Max;
                                    }
                                    else Video_Number = Girl[Pointer.Selected].Clip[Video_Number].Response_B;
                                    Play_New_Clip(true);
                                    MySoundBank.PlayCue("click");
                                    B_Pressed = true;
                                }
                            }
                            else if (Control.Buttons.X == ButtonState.Pressed)
                            {
                                Question_Asked = true;
                                if (!X_Pressed)
                                {
                                    if (Minigame_Answer[2] != Right_Answer)
                                    {
                                        Check_Wrong_Answer();
                                        Video_Number = Girl[Pointer.Selected].Clip[Video_Number].Response_A;
                                        Wrong = Wrong_Max;
                                    }
                                    else Video_Number = Girl[Pointer.Selected].Clip[Video_Number].Response_B;
                                    Play_New_Clip(true);
                                    MySoundBank.PlayCue("click");
                                    X_Pressed = true;
                                }
                            }
                            else if (Control.Buttons.Y == ButtonState.Pressed)
                            {
                                Question_Asked = true;
                                if (!Y_Pressed)
                                {
                                    if (Minigame_Answer[3] != Right_Answer)
                                    {
                                        Check_Wrong_Answer();
                                        Video_Number = Girl[Pointer.Selected].Clip[Video_Number].Response_A;
                                        Wrong = Wrong_Max;
                                    }
                                    else Video_Number = Girl[Pointer.Selected].Clip[Video_Number].Response_B;
                                    Play_New_Clip(true);
                                    MySoundBank.PlayCue("click");
                                    Y_Pressed = true;
                                }
                            }
                        }
                        else
                        {
                            if (Control.Buttons.A == ButtonState.Released) A_Pressed = false;
                            if (Control.Buttons.B == ButtonState.Released) B_Pressed = false;
                            if (Control.Buttons.X == ButtonState.Released) X_Pressed = false;
                        
                            // Plain two-option clip. Without Flipped, A is Option_A (the losing
                            // reply) and B is Option_B. With Flipped, the labels are drawn
                            // swapped, so the same button now means the other reply. The Wrong
                            // banner is set here, but the mistake is only counted later, when the
                            // player leaves the resulting "WRONG" clip.
                            if (Control.Buttons.A == ButtonState.Pressed)
                            {
                                if (!A_Pressed)
                                {
                                    Question_Asked = true;
                                    if (!Flipped)
                                    {
                                        Video_Number = Girl[Pointer.Selected].Clip[Video_Number].Response_A;
                                        Wrong = Wrong_Max;
                                    }
                                    else Video_Number = Girl[Pointer.Selected].Clip[Video_Number].Response_B;
                                    Check_Win();
                                    Play_New_Clip(true);
                                    MySoundBank.PlayCue("click");
                                    A_Pressed = true;
                                }
                            }
                            else if (Control.Buttons.B == ButtonState.Pressed)
                            {
                                if (!B_Pressed)
                                {
                                    Question_Asked = true;
                                    if (!Flipped) Video_Number = Girl[Pointer.Selected].Clip[Video_Number].Response_B;
                                    else
                                    {
                                        Video_Number = Girl[Pointer.Selected].Clip[Video_Number].Response_A;
                                        Wrong = Wrong_Max;
                                    }
                                    Check_Win();
                                    Play_New_Clip(true);
                                    MySoundBank.PlayCue("click");
                                    B_Pressed = true;
                                }
                            }
                            else if (Control.Buttons.X == ButtonState.Pressed) Replay_Video();
                        }
                        // The minigame bar is taller, so its rest position is computed from its
                        // own height to keep its bottom at y = 648.
                        if (Girl[Pointer.Selected].Clip[Video_Number].Option_A == "MINIGAME") QB_Target_Y = 648 - image_minigame_bar.Height / 2;
                        else QB_Target_Y = 648 - image_question_bar.Height / 2;
                    }
                    // During a minigame the text bar centres vertically to show the question.
                    // Otherwise it hides above the screen while the choices are up.
                    if (Girl[Pointer.Selected].Clip[Video_Number].Option_A == "MINIGAME") Talk_Target_Y = 360;
                    else Talk_Target_Y = 0 - image_text_bar.Height / 2;
                }
                else
                {
                    // While a video plays, the choice bar hides below the screen and the text bar
                    // drops into view to carry the subtitle ticker.
                    if (Girl[Pointer.Selected].Clip[Video_Number].Option_A == "MINIGAME") QB_Target_Y = 720 + image_minigame_bar.Height / 2;
                    else QB_Target_Y = 720 + image_question_bar.Height / 2;
                    Talk_Target_Y = 72 + image_text_bar.Height / 2;
                }
                if (Ticker_X > 640 - Font.MeasureString(Girl[Pointer.Selected].Clip[Video_Number].Talk).X) Ticker_X -= Ticker_Speed;
                // The bars wait Video_Delay frames after a new clip starts before sliding.
                if (Video_Delay > 0) Video_Delay--;
                else
                {
                    // Both bars ease a fifth of the remaining distance each frame. For example, a
                    // 100 px gap closes to 80, then 64.
                    QB_Y += (QB_Target_Y - QB_Y) / 5;
                    // Question_Asked keeps the bar drawn blank while it slides away after a
                    // choice. It is cleared, and the bar snapped into place, once within 1 px of
                    // its target.
                    if (Question_Asked && Math.Abs(QB_Target_Y - QB_Y) < 1)
                    {
                        QB_Y = QB_Target_Y;
                        Question_Asked = false;
                    }
                    Talk_Y += (Talk_Target_Y - Talk_Y) / 5;
                }
                if (Wrong > 0)
                {
                    // The boo plays only on the first frame of the 120-frame Wrong countdown.
                    if (Wrong == Wrong_Max) MySoundBank.PlayCue("boo");
                    Wrong--;
                }
            }
            // Quitting is offered anywhere except on the win screen, where A returns to the map
            // after saving.
            if (Girl[Pointer.Selected].Clip[Video_Number].Option_A != "WIN")
            {
                if (Control.Buttons.Back == ButtonState.Released) Back_Pressed = false;
                if (Control.Buttons.Back == ButtonState.Pressed)
                {
                    if (!Back_Pressed)
                    {
                        // Error_Show treats the message text "QUIT GAME?" specially. Button 1
                        // ("Return To Title Screen") fades to the title, so this text and the
                        // button order must stay as they are.
                        Error_Call((PlayerIndex)Primary_Pad, "WARNING", "QUIT GAME?", new List<string> { "Keep Playing", "Return To Title Screen" }, MessageBoxIcon.Warning);
                        MySoundBank.PlayCue("click");
                        Back_Pressed = true;
                    }
                }
            }
        }
        void Play_Draw()
        {
            // When the player has stopped, videoTexture keeps the last frame it received, so
            // something is always drawn. The opening image drawn on top hides it.
            if (player.State != MediaState.Stopped) videoTexture = player.GetTexture();
            spriteBatch.Draw(videoTexture, Video_Position, null, Color.White, 0, new Vector2(videoTexture.Width / 2, videoTexture.Height / 2), 1, SpriteEffects.None, 0);
            if (player.State == MediaState.Playing)
            {
                // Cross-fade over the first and last second of each clip. The still opening image
                // fades out over the first 1000 ms and back in over the last 1000 ms, so clips
                // join without a hard cut. For example, at 500 ms the alpha is about 127.
                if (player.PlayPosition.TotalMilliseconds <= 1000) spriteBatch.Draw(image_opening[Pointer.Selected], Video_Position, null, new Color(255, 255, 255, (int)MathHelper.Lerp(255, 0, (float)player.PlayPosition.TotalMilliseconds / 1000f)), 0, new Vector2(image_opening[Pointer.Selected].Width / 2, image_opening[Pointer.Selected].Height / 2), 1, SpriteEffects.None, 0);
                if (player.PlayPosition.TotalMilliseconds >= Video[Pointer.Selected].Clip[Video_Number].Duration.TotalMilliseconds - 1000) spriteBatch.Draw(image_opening[Pointer.Selected], Video_Position, null, new Color(255, 255, 255, (int)MathHelper.Lerp(255, 0, (float)(Video[Pointer.Selected].Clip[Video_Number].Duration.TotalMilliseconds - player.PlayPosition.TotalMilliseconds) / 1000f)), 0, new Vector2(image_opening[Pointer.Selected].Width / 2, image_opening[Pointer.Selected].Height / 2), 1, SpriteEffects.None, 0);
            }
            else spriteBatch.Draw(image_opening[Pointer.Selected], Video_Position, null, Color.White, 0, new Vector2(image_opening[Pointer.Selected].Width / 2, image_opening[Pointer.Selected].Height / 2), 1, SpriteEffects.None, 0);
            spriteBatch.Draw(image_end, Vector2.Zero, Color.White);

            if (Replay_Show && !Phone.Active && Girl[Pointer.Selected].Clip[Video_Number].Option_A != "WIN" && Girl[Pointer.Selected].Clip[Video_Number].Talk != "OPENING")
            {
                // Maps the text bar position onto the opposite end of its travel. When the text
                // bar is hidden above the screen, the replay hint sits at the top, and it slides
                // away as the text bar comes in.
                spriteBatch.Draw(image_text_bar, new Vector2(640, MathHelper.Lerp(72 + image_text_bar.Height / 2, -image_text_bar.Height / 2, (Talk_Y + image_text_bar.Height / 2) / (72 + image_text_bar.Height))), null, Color.White, 0, new Vector2(image_text_bar.Width / 2, image_text_bar.Height / 2), 1, SpriteEffects.None, 0);
                spriteBatch.DrawString(Font, "Press [X] to replay the video", new Vector2(640, MathHelper.Lerp(72 + image_text_bar.Height / 2, -image_text_bar.Height / 2, (Talk_Y + image_text_bar.Height / 2) / (72 + image_text_bar.Height))), Color.Black, 0, new Vector2(Font.MeasureString("Press [X] to replay video").X / 2, Font.MeasureString("0").Y / 2), 1, SpriteEffects.None, 0);
            }
            spriteBatch.Draw(image_text_bar, new Vector2(640, Talk_Y), null, Color.White, 0, new Vector2(image_text_bar.Width / 2, image_text_bar.Height / 2), 1, SpriteEffects.None, 0);

            if (Girl[Pointer.Selected].Clip[Video_Number].Option_A == "MINIGAME" && player.State == MediaState.Stopped) spriteBatch.DrawString(Font, Girl[Pointer.Selected].Clip[Video_Number].Minigame_Question, new Vector2(640, Talk_Y), Color.Black, 0, new Vector2(Font.MeasureString(Girl[Pointer.Selected].Clip[Video_Number].Minigame_Question).X / 2, Font.MeasureString("0").Y / 2), 1, SpriteEffects.None, 0);
            else spriteBatch.DrawString(Font, Girl[Pointer.Selected].Clip[Video_Number].Talk, new Vector2(Ticker_X, Talk_Y), Color.Black, 0, new Vector2(0, Font.MeasureString("0").Y / 2), 1, SpriteEffects.None, 0);

            if (Question_Asked)
            {
                if (Girl[Pointer.Selected].Clip[Video_Number].Option_A == "MINIGAME") spriteBatch.Draw(image_minigame_bar, new Vector2(640, QB_Y), null, Color.White, 0, new Vector2(image_minigame_bar.Width / 2, image_minigame_bar.Height / 2), 1, SpriteEffects.None, 0);
                else spriteBatch.Draw(image_question_bar, new Vector2(640, QB_Y), null, Color.White, 0, new Vector2(image_question_bar.Width / 2, image_question_bar.Height / 2), 1, SpriteEffects.None, 0);
            }
            else
            {
                if (Girl[Pointer.Selected].Clip[Video_Number].Option_A == "WIN")
                {
                    spriteBatch.Draw(image_question_bar, new Vector2(640, QB_Y), null, Color.White, 0, new Vector2(image_question_bar.Width / 2, image_question_bar.Height / 2), 1, SpriteEffects.None, 0);
                    if (!Save_Waiting && SaveGameRequested == 0)
                    {
                        spriteBatch.Draw(image_control_a, new Vector2(135 + image_control_a.Width / 2, QB_Y), null, Color.White, 0, new Vector2(image_control_a.Width / 2, image_control_a.Height / 2), 1, SpriteEffects.None, 0);
                        spriteBatch.DrawString(Font, "RETURN TO THE CITY MAP", new Vector2(135 + image_control_a.Width + 5, QB_Y), Color.Black, 0, new Vector2(0, Font.MeasureString("0").Y / 2), 1, SpriteEffects.None, 0);
                    }
                }
                else if (Girl[Pointer.Selected].Clip[Video_Number].Option_A == "WRONG")
                {
                    spriteBatch.Draw(image_question_bar, new Vector2(640, QB_Y), null, Color.White, 0, new Vector2(image_question_bar.Width / 2, image_question_bar.Height / 2), 1, SpriteEffects.None, 0);
                    spriteBatch.Draw(image_control_a, new Vector2(135 + image_control_a.Width / 2, QB_Y), null, Color.White, 0, new Vector2(image_control_a.Width / 2, image_control_a.Height / 2), 1, SpriteEffects.None, 0);
                    spriteBatch.DrawString(Font, "Oops!  That didn't help.  Try again.", new Vector2(135 + image_control_a.Width + 5, QB_Y), Color.Black, 0, new Vector2(0, Font.MeasureString("0").Y / 2), 1, SpriteEffects.None, 0);
                }
                else
                    if (Girl[Pointer.Selected].Clip[Video_Number].Option_A == "MINIGAME")
                    {
                        spriteBatch.Draw(image_minigame_bar, new Vector2(640, QB_Y), null, Color.White, 0, new Vector2(image_minigame_bar.Width / 2, image_minigame_bar.Height / 2), 1, SpriteEffects.None, 0);
                        spriteBatch.Draw(image_control_a, new Vector2(135 + image_control_a.Width / 2, QB_Y - 75), null, Color.White, 0, new Vector2(image_control_a.Width / 2, image_control_a.Height / 2), 1, SpriteEffects.None, 0);
                        spriteBatch.Draw(image_control_b, new Vector2(135 + image_control_a.Width / 2, QB_Y - 25), null, Color.White, 0, new Vector2(image_control_b.Width / 2, image_control_b.Height / 2), 1, SpriteEffects.None, 0);
                        spriteBatch.Draw(image_control_x, new Vector2(135 + image_control_a.Width / 2, QB_Y + 25), null, Color.White, 0, new Vector2(image_control_x.Width / 2, image_control_x.Height / 2), 1, SpriteEffects.None, 0);
                        spriteBatch.Draw(image_control_y, new Vector2(135 + image_control_a.Width / 2, QB_Y + 75), null, Color.White, 0, new Vector2(image_control_y.Width / 2, image_control_y.Height / 2), 1, SpriteEffects.None, 0);
                        spriteBatch.DrawString(Font, Minigame_Answer[0], new Vector2(135 + image_control_b.Width + 5, QB_Y - 75), Color.Black, 0, new Vector2(0, Font.MeasureString("0").Y / 2), 1, SpriteEffects.None, 0);
                        spriteBatch.DrawString(Font, Minigame_Answer[1], new Vector2(135 + image_control_b.Width + 5, QB_Y - 25), Color.Black, 0, new Vector2(0, Font.MeasureString("0").Y / 2), 1, SpriteEffects.None, 0);
                        spriteBatch.DrawString(Font, Minigame_Answer[2], new Vector2(135 + image_control_b.Width + 5, QB_Y + 25), Color.Black, 0, new Vector2(0, Font.MeasureString("0").Y / 2), 1, SpriteEffects.None, 0);
                        spriteBatch.DrawString(Font, Minigame_Answer[3], new Vector2(135 + image_control_b.Width + 5, QB_Y + 75), Color.Black, 0, new Vector2(0, Font.MeasureString("0").Y / 2), 1, SpriteEffects.None, 0);
                    }
                    else
                    {
                        spriteBatch.Draw(image_question_bar, new Vector2(640, QB_Y), null, Color.White, 0, new Vector2(image_question_bar.Width / 2, image_question_bar.Height / 2), 1, SpriteEffects.None, 0);
                        spriteBatch.Draw(image_control_a, new Vector2(135 + image_control_a.Width / 2, QB_Y - 25), null, Color.White, 0, new Vector2(image_control_a.Width / 2, image_control_a.Height / 2), 1, SpriteEffects.None, 0);
                        spriteBatch.Draw(image_control_b, new Vector2(135 + image_control_b.Width / 2, QB_Y + 25), null, Color.White, 0, new Vector2(image_control_b.Width / 2, image_control_b.Height / 2), 1, SpriteEffects.None, 0);
                        // Labels are drawn swapped when Flipped, matching the swapped meaning of A
                        // and B in Play_Nav.
                        if (Flipped)
                        {
                            spriteBatch.DrawString(Font, Girl[Pointer.Selected].Clip[Video_Number].Option_B, new Vector2(135 + image_control_b.Width + 5, QB_Y - 25), Color.Black, 0, new Vector2(0, Font.MeasureString("0").Y / 2), 1, SpriteEffects.None, 0);
                            spriteBatch.DrawString(Font, Girl[Pointer.Selected].Clip[Video_Number].Option_A, new Vector2(135 + image_control_a.Width + 5, QB_Y + 25), Color.Black, 0, new Vector2(0, Font.MeasureString("0").Y / 2), 1, SpriteEffects.None, 0);
                        }
                        else
                        {
                            spriteBatch.DrawString(Font, Girl[Pointer.Selected].Clip[Video_Number].Option_A, new Vector2(135 + image_control_a.Width + 5, QB_Y - 25), Color.Black, 0, new Vector2(0, Font.MeasureString("0").Y / 2), 1, SpriteEffects.None, 0);
                            spriteBatch.DrawString(Font, Girl[Pointer.Selected].Clip[Video_Number].Option_B, new Vector2(135 + image_control_b.Width + 5, QB_Y + 25), Color.Black, 0, new Vector2(0, Font.MeasureString("0").Y / 2), 1, SpriteEffects.None, 0);
                        }
                    }
            }
            if (Girl[Pointer.Selected].Clip[Video_Number].Option_A == "WIN")
            {
                spriteBatch.Draw(image_card[Pointer.Selected], new Vector2(640, Pointer.Card_Y), null, Color.White, 0, new Vector2(image_card[Pointer.Selected].Width / 2, image_card[Pointer.Selected].Height / 2), 1, SpriteEffects.None, 0);
                // Grades come from truncating Lerp(0, 4, score), so the ranges are: below 0.25 is
                // F, below 0.5 is D, below 0.75 is C, below 1.0 is B. Only a perfect 1.0 gives A.
                // For example, 0.9 gives 3.6, which truncates to 3, which is "B".
                spriteBatch.DrawString(Font_Large, "BEST GRADE " + Grades[(int)MathHelper.Lerp(0, Grades.Length - 1, Best_Score[Pointer.Selected])], new Vector2(640, Pointer.Card_Y) + new Vector2(-12, 30), Color.Black, 0, new Vector2(0, Font_Large.MeasureString("0").Y / 2), 0.4f, SpriteEffects.None, 0);
                spriteBatch.DrawString(Font_Large, "STAGE GRADE " + Grades[(int)MathHelper.Lerp(0, Grades.Length - 1, Stage_Score)], new Vector2(640, Pointer.Card_Y) + new Vector2(-12, 76), Color.Black, 0, new Vector2(0, Font_Large.MeasureString("0").Y / 2), 0.35f, SpriteEffects.None, 0);
            }
            if (player.State == MediaState.Stopped) Phone_Draw();
            // The banner fades from full alpha and grows from scale 1 to 2 as Wrong counts down
            // from 120.
            if (Wrong > 0) spriteBatch.DrawString(Font_Large, "WRONG", new Vector2(640, 589), new Color(255, 0, 0, (int)MathHelper.Lerp(0, 255, Wrong / Wrong_Max)), 0, new Vector2(Font_Large.MeasureString("WRONG").X / 2, Font_Large.MeasureString("0").Y / 2), MathHelper.Lerp(2, 1, Wrong / Wrong_Max), SpriteEffects.None, 0);

            if (Pause)
            {
                spriteBatch.Draw(image_sdg_bar, new Vector2(640 - image_sdg_bar.Width / 2, 360 - image_sdg_bar.Height / 2), Color.White);
                spriteBatch.DrawString(Font, "PAUSE", new Vector2(640 - Font.MeasureString("PAUSE").X / 2, 360 - Font.MeasureString("0").Y / 2), Color.White, 0, Vector2.Zero, 1, SpriteEffects.None, 0);
            }

            if (Girl[Pointer.Selected].Clip[Video_Number].Option_A != "WIN")
            {
                spriteBatch.Draw(image_control_back, new Vector2(128, 145), null, Color.White, 0, new Vector2(0, image_control_back.Height / 2), 1, SpriteEffects.None, 0);
                spriteBatch.DrawString(Font, "QUIT", new Vector2(128 + image_control_back.Width + 5, 147), Text_Color, 0, new Vector2(0, Font.MeasureString("0").Y / 2), 0.75f, SpriteEffects.None, 0);
            }
        }
        void Play_New_Clip(bool flip)
        {
            if (Girl[Pointer.Selected].Clip[Video_Number].Talk != "OPENING")
            {
                Ticker_X = 640;
                // Ticker speed in pixels per frame. Duration in ms × 0.06 is the clip length in 60
                // Hz frames. For example, 600 px of text over a 5000 ms clip is 300 frames, giving
                // 2 px per frame. The text starts at x = 640 and stops once its right edge reaches
                // the centre.
                Ticker_Speed = Font.MeasureString(Girl[Pointer.Selected].Clip[Video_Number].Talk).X / (float)(Video[Pointer.Selected].Clip[Video_Number].Duration.TotalMilliseconds * 0.06);
                // A new clip gets a fresh random button order, unless flip is false (a replay, or
                // a return from a "WRONG" clip) or the clip is itself a "WRONG" clip.
                if (flip && Girl[Pointer.Selected].Clip[Video_Number].Option_A != "WRONG")
                {
                    if (MyMath.GetRandomInteger(0, 1) == 0) Flipped = false;
                    else Flipped = true;
                }
                player.Play(Video[Pointer.Selected].Clip[Video_Number]);
                // A replay keeps the current delay instead of restarting the 30-frame wait before
                // the bars move.
                if (!Replay_Delay) Video_Delay = Video_Delay_Max;
            }
            // Cleared on every call, including "OPENING" clips, so a replay flag never leaks into
            // the next clip.
            Replay_Delay = false;
        }
        /// <summary>
        /// Records Video_Number as a mistake unless it is already in the list. Repeating the same
        /// wrong branch costs only once.
        /// </summary>
        void Check_Wrong_Answer()
        {

            bool add = true;
            for (int a = 0; a < Wrong_Answers.Count; a++)
            {
                if (Wrong_Answers[a] == Video_Number)
                {
                    add = false;
                    break;
                }
            }
            if (add) Wrong_Answers.Add(Video_Number);
        }
        /// <summary>
        /// Must run after Video_Number has moved to the chosen response, because it tests the new
        /// clip.
        /// </summary>
        void Check_Win()
        {
            if (Girl[Pointer.Selected].Clip[Video_Number].Option_A == "WIN") Phone_Init();
        }
        /// <summary>
        /// Replays the current clip without reshuffling the buttons. Replay_Delay keeps the bar
        /// delay from restarting.
        /// </summary>
        void Replay_Video()
        {
            if (!X_Pressed && Girl[Pointer.Selected].Clip[Video_Number].Talk != "OPENING")
            {
                Question_Asked = true;
                Replay_Delay = true;
                Play_New_Clip(false);
                MySoundBank.PlayCue("click");
                X_Pressed = true;
            }
        }
        void Map_Init()
        {
            // Average of best scores over completed stages only. Levels_Completed can be 0, so the
            // draw code only shows this average when at least one stage is complete.
            Total_Score = 0;
            Levels_Completed = 0;
            for (int a = 0; a < Level_Complete.Length; a++)
            {
                if (Level_Complete[a])
                {
                    Levels_Completed++;
                    Total_Score += Best_Score[a];
                }
            }
            Total_Score /= Levels_Completed;
            Pointer.Position = new Vector2(500, 360);
            Pointer.Card_Y = 720 + image_card[0].Height / 2;
            Pointer.Card_Target_Y = Pointer.Card_Y;
            // −1 means no icon is selected. Code that indexes arrays with Selected checks for it
            // first.
            Pointer.Selected = -1;
            for (int a = 0; a < Icon.Length; a++)
            {
                Icon[a].Scale = 0.75f;
                Icon[a].Scale_Target = Icon[a].Scale;
            }
            Display_Report_Card = false;
        }
        void Map_Nav()
        {
            Control = GamePad.GetState((PlayerIndex)Primary_Pad);
            if (Phone.Active) Phone_Nav();
            if (!Display_Report_Card)
            {
                // Stick Y is negated because screen Y grows downward. Ten pixels per frame at full
                // tilt.
                Pointer.Position += new Vector2(Control.ThumbSticks.Left.X, -Control.ThumbSticks.Left.Y) * 10;
                // The pointer stays inside the inner 80% of the 1280×720 screen: x from 128 to
                // 1152, y from 72 to 648, the same margins used for the HUD.
                Pointer.Position = new Vector2(MathHelper.Clamp(Pointer.Position.X, 128 + image_pointer.Width / 2, 1152 - image_pointer.Width / 2), MathHelper.Clamp(Pointer.Position.Y, 72 + image_pointer.Height / 2, 648 - image_pointer.Height / 2));
            }
            if (Control.Buttons.A == ButtonState.Released) A_Pressed = false;
            if (Control.Buttons.B == ButtonState.Released) B_Pressed = false;
            if (Control.Buttons.A == ButtonState.Pressed)
            {
                if (!A_Pressed)
                {
                    if (Pointer.Selected != -1)
                    {
                        if (!Display_Report_Card)
                        {
                            Display_Report_Card = true;
                            MySoundBank.PlayCue("card");
                        }
                        else
                        {
                            // In trial mode, stages with index above 3 (the fifth onward) open the
                            // Marketplace instead of starting.
                            if (Guide.IsTrialMode && Pointer.Selected > 3)
                            {
                                if (Gamer.SignedInGamers[(PlayerIndex)Primary_Pad] != null && Gamer.SignedInGamers[(PlayerIndex)Primary_Pad].IsSignedInToLive && Gamer.SignedInGamers[(PlayerIndex)Primary_Pad].Privileges.AllowPurchaseContent)
                                {
                                    MySoundBank.PlayCue("click");
                                    Guide.ShowMarketplace((PlayerIndex)Primary_Pad);
                                }
                                else Error_Call((PlayerIndex)Primary_Pad, "MESSAGE FOR PLAYER " + (Primary_Pad + 1), "A signed in gamer profile is required to unlock the full game.  A LIVE profile is also required.  There are no profiles currently signed in, or the profile is not signed in to LIVE.", new List<string> { "Ok" }, MessageBoxIcon.Warning);
                            }
                            else
                            {
                                if (Can_Play_Level)
                                {
                                    FadeTo(state.Play);
                                    MySoundBank.PlayCue("click");
                                }
                            }
                        }
                        A_Pressed = true;
                    }
                }
            }
            else if (Control.Buttons.B == ButtonState.Pressed)
            {
                if (!B_Pressed)
                {
                    if (Display_Report_Card)
                    {
                        Display_Report_Card = false;
                        MySoundBank.PlayCue("click");
                    }
                    B_Pressed = true;
                }
            }
            // Unlock rules: a completed stage can always be replayed. Stage 0 is always open. Any
            // other stage needs a minimum grade average (D for 1–2, C for 3–4, B for 5–6, A for 7)
            // and the stage just before it completed. The last check below overrides the grade
            // test.
            if (Display_Report_Card)
            {
                Can_Play_Level = false;
                if (Level_Complete[Pointer.Selected]) Can_Play_Level = true;
                else
                {
                    string avg = Grades[(int)MathHelper.Lerp(0, Grades.Length - 1, Total_Score)];
                    if (Pointer.Selected == 0) Can_Play_Level = true;
                    else if (Pointer.Selected == 1 && (avg == "A" || avg == "B" || avg == "C" || avg == "D")) Can_Play_Level = true;
                    else if (Pointer.Selected == 2 && (avg == "A" || avg == "B" || avg == "C" || avg == "D")) Can_Play_Level = true;
                    else if (Pointer.Selected == 3 && (avg == "A" || avg == "B" || avg == "C")) Can_Play_Level = true;
                    else if (Pointer.Selected == 4 && (avg == "A" || avg == "B" || avg == "C")) Can_Play_Level = true;
                    else if (Pointer.Selected == 5 && (avg == "A" || avg == "B")) Can_Play_Level = true;
                    else if (Pointer.Selected == 6 && (avg == "A" || avg == "B")) Can_Play_Level = true;
                    else if (Pointer.Selected == 7 && avg == "A") Can_Play_Level = true;

                    // Stage order is enforced even if the grade average would allow skipping
                    // ahead.
                    if (Pointer.Selected > 0 && !Level_Complete[Pointer.Selected - 1]) Can_Play_Level = false;
                }
            }
            Map_Move();
            // Pointer spin in degrees, one per frame, wrapping at 360.
            ROT++;
            if (ROT == 360) ROT = 0;
            if (Control.Buttons.Back == ButtonState.Released) Back_Pressed = false;
            if (Control.Buttons.Back == ButtonState.Pressed)
            {
                if (!Back_Pressed)
                {
                    FadeTo(state.Title);
                    MySoundBank.PlayCue("click");
                    Back_Pressed = true;
                }
            }
        }
        void Map_Move()
        {
            // While the report card is shown, the selection is frozen, so the stage that starts is
            // always the one on the card.
            if (!Display_Report_Card)
            {
                Pointer.Selected = -1;
                // The starting distance is wider than any on-screen gap, so the first icon in
                // range always wins. Later icons only replace it if they are closer.
                float dist = 1280;
                for (int a = 0; a < Icon.Length; a++)
                {
                    // An icon is in range when the pointer overlaps it: pointer half-width plus
                    // the icon radius of 75.
                    if (Vector2.Distance(Pointer.Position, Icon[a].Position) < image_pointer.Width / 2 + Icon[a].Radius)
                    if (Vector2.Distance(Pointer.Position, Icon[a].Position) < dist)
                    {
                        dist = Vector2.Distance(Pointer.Position, Icon[a].Position);
                        Pointer.Selected = a;
                    }
                }
                for (int a = 0; a < Icon.Length; a++)
                {
                    if (a == Pointer.Selected)
                    {
                        Icon[a].Scale_Target = 1f;
                        // Old_Selected makes the nav sound play once per newly highlighted icon,
                        // not every frame.
                        if (Pointer.Old_Selected != Pointer.Selected) MySoundBank.PlayCue("nav");
                        Pointer.Old_Selected = Pointer.Selected;
                    }
                    else
                    {
                        Icon[a].Scale_Target = 0.75f;
                        if (Pointer.Selected == -1) Pointer.Old_Selected = Pointer.Selected;
                    }
                    // Scale eases a fifth of the remaining gap each frame. For example, going from
                    // 0.75 to 1 it moves 0.05 in the first frame.
                    Icon[a].Scale += (Icon[a].Scale_Target - Icon[a].Scale) / 5;
                }
                Pointer.Card_Target_Y = 720 + image_card[0].Height / 2;
            }
            else Pointer.Card_Target_Y = 360;
            Pointer.Card_Y += (Pointer.Card_Target_Y - Pointer.Card_Y) / 5;
        }
        void Map_Draw()
        {
            spriteBatch.Draw(image_map, Vector2.Zero, Color.White);
            spriteBatch.Draw(image_move, new Vector2(1152 - image_move.Width, 648 - image_move.Height), null, Color.White, 0, Vector2.Zero, 1, SpriteEffects.None, 0);
            for (int a = 0; a < Icon.Length; a++)
            {
                spriteBatch.Draw(image_icon[a], Icon[a].Position, null, Color.White, 0, new Vector2(image_icon[a].Width / 2, image_icon[a].Height / 2), Icon[a].Scale, SpriteEffects.None, 0);
                // Completed stages show their best grade. Unreachable ones show a lock when the
                // stage before is not complete.
                if (Level_Complete[a]) spriteBatch.DrawString(Font_Large, Grades[(int)MathHelper.Lerp(0, Grades.Length - 1, Best_Score[a])], Icon[a].Position, Color.Black, 0, new Vector2(Font_Large.MeasureString(Grades[(int)MathHelper.Lerp(0, Grades.Length - 1, Best_Score[a])]).X / 2, Font_Large.MeasureString("0").Y / 2), Icon[a].Scale, SpriteEffects.None, 0);
                else if (a > 0 && !Level_Complete[a - 1]) spriteBatch.Draw(image_lock, Icon[a].Position, null, Color.White, 0, new Vector2(image_lock.Width / 2, image_lock.Height / 2), Icon[a].Scale, SpriteEffects.None, 0);
            }
            if (!Display_Report_Card)
            {
                spriteBatch.Draw(image_pointer, Pointer.Position, null, Color.White, MathHelper.ToRadians(ROT), new Vector2(image_pointer.Width / 2, image_pointer.Height / 2), 1, SpriteEffects.None, 0);
                // Over an icon the pointer shows the A prompt. Over empty map it shows the overall
                // grade, once any stage is complete.
                if (Pointer.Selected != -1) spriteBatch.Draw(image_control_a, Pointer.Position, null, Color.White, 0, new Vector2(image_control_a.Width / 2, image_control_a.Height / 2), 1, SpriteEffects.None, 0);
                else if (Levels_Completed > 0) spriteBatch.DrawString(Font_Large, Grades[(int)MathHelper.Lerp(0, Grades.Length - 1, Total_Score)], Pointer.Position + new Vector2(0, 2), Color.White, 0, new Vector2(Font_Large.MeasureString(Grades[(int)MathHelper.Lerp(0, Grades.Length - 1, Total_Score)]).X / 2, Font_Large.MeasureString("0").Y / 2), 0.75f, SpriteEffects.None, 0);
            }
            if (Pointer.Selected != -1)
            {
                spriteBatch.Draw(image_card[Pointer.Selected], new Vector2(640, Pointer.Card_Y), null, Color.White, 0, new Vector2(image_card[Pointer.Selected].Width / 2, image_card[Pointer.Selected].Height / 2), 1, SpriteEffects.None, 0);
                if (Guide.IsTrialMode && Pointer.Selected > 3)
                {
                    spriteBatch.Draw(image_lock, new Vector2(640 - image_card[Pointer.Selected].Width / 2, Pointer.Card_Y - image_card[Pointer.Selected].Height / 2) + new Vector2(10, 10), null, Color.White, (float)(Math.Atan(0.25)), new Vector2(image_lock.Width / 2, image_lock.Height / 2), 1, SpriteEffects.None, 0);
                    spriteBatch.DrawString(Font_Large, "NOT AVAILABLE", new Vector2(640, Pointer.Card_Y) + new Vector2(Indent, 30), Color.Black, 0, new Vector2(0, Font_Large.MeasureString("0").Y / 2), 0.4f, SpriteEffects.None, 0);
                    spriteBatch.DrawString(Font_Large, "IN TRIAL MODE", new Vector2(640, Pointer.Card_Y) + new Vector2(Indent, 76), Color.Black, 0, new Vector2(0, Font_Large.MeasureString("0").Y / 2), 0.4f, SpriteEffects.None, 0);
                    if (Display_Report_Card)
                    {
                        spriteBatch.Draw(image_sdg_bar, new Vector2(640, 72 + image_sdg_bar.Height / 2), null, Color.White, 0, new Vector2(image_sdg_bar.Width / 2, image_sdg_bar.Height / 2), 1, SpriteEffects.None, 0);
                        spriteBatch.DrawString(Font, "PRESS [A] TO UNLOCK THE FULL GAME", new Vector2(640, 72 + image_sdg_bar.Height / 2 + 2), Color.White, 0, new Vector2(Font.MeasureString("PRESS [B] TO UNLOCK THE FULL GAME").X / 2, Font.MeasureString("0").Y / 2), 1, SpriteEffects.None, 0);
                    }
                }
                else if (Pointer.Selected > 0 && !Level_Complete[Pointer.Selected - 1])
                {
                    spriteBatch.Draw(image_lock, new Vector2(640 - image_card[Pointer.Selected].Width / 2, Pointer.Card_Y - image_card[Pointer.Selected].Height / 2) + new Vector2(10, 10), null, Color.White, (float)(Math.Atan(0.25)), new Vector2(image_lock.Width / 2, image_lock.Height / 2), 1, SpriteEffects.None, 0);
                    spriteBatch.DrawString(Font_Large, "COMPLETE STAGE " + Pointer.Selected, new Vector2(640, Pointer.Card_Y) + new Vector2(Indent, 30), Color.Black, 0, new Vector2(0, Font_Large.MeasureString("0").Y / 2), 0.4f, SpriteEffects.None, 0);
                    spriteBatch.DrawString(Font_Large, "TO UNLOCK", new Vector2(640, Pointer.Card_Y) + new Vector2(Indent, 76), Color.Black, 0, new Vector2(0, Font_Large.MeasureString("0").Y / 2), 0.4f, SpriteEffects.None, 0);
                }
                else
                {
                    if (Levels_Completed > 0) spriteBatch.DrawString(Font_Large, "GRADE AVERAGE " + Grades[(int)MathHelper.Lerp(0, Grades.Length - 1, Total_Score)], new Vector2(640, Pointer.Card_Y) + new Vector2(Indent, 30), Color.Black, 0, new Vector2(0, Font_Large.MeasureString("0").Y / 2), 0.4f, SpriteEffects.None, 0);
                    else spriteBatch.DrawString(Font_Large, "NO GRADE AVERAGE", new Vector2(640, Pointer.Card_Y) + new Vector2(Indent, 30), Color.Black, 0, new Vector2(0, Font_Large.MeasureString("0").Y / 2), 0.4f, SpriteEffects.None, 0);
                    if (Level_Complete[Pointer.Selected]) spriteBatch.DrawString(Font_Large, "STAGE GRADE " + Grades[(int)MathHelper.Lerp(0, Grades.Length - 1, Best_Score[Pointer.Selected])], new Vector2(640, Pointer.Card_Y) + new Vector2(Indent, 76), Color.Gray, 0, new Vector2(0, Font_Large.MeasureString("0").Y / 2), 0.35f, SpriteEffects.None, 0);
                    else
                    {
                        spriteBatch.DrawString(Font_Large, "NOT PLAYED", new Vector2(640, Pointer.Card_Y) + new Vector2(Indent, 76), Color.Gray, 0, new Vector2(0, Font_Large.MeasureString("0").Y / 2), 0.35f, SpriteEffects.None, 0);
                        if (!Can_Play_Level)
                        {
                            if (Pointer.Selected == 1) spriteBatch.DrawString(Font_Large, "AVERAGE NEEDED D", new Vector2(640, Pointer.Card_Y) + new Vector2(Indent, 122), Color.Black, 0, new Vector2(0, Font_Large.MeasureString("0").Y / 2), 0.35f, SpriteEffects.None, 0);
                            else if (Pointer.Selected == 2) spriteBatch.DrawString(Font_Large, "AVERAGE NEEDED D", new Vector2(640, Pointer.Card_Y) + new Vector2(Indent, 122), Color.Black, 0, new Vector2(0, Font_Large.MeasureString("0").Y / 2), 0.35f, SpriteEffects.None, 0);
                            else if (Pointer.Selected == 3) spriteBatch.DrawString(Font_Large, "AVERAGE NEEDED C", new Vector2(640, Pointer.Card_Y) + new Vector2(Indent, 122), Color.Black, 0, new Vector2(0, Font_Large.MeasureString("0").Y / 2), 0.35f, SpriteEffects.None, 0);
                            else if (Pointer.Selected == 4) spriteBatch.DrawString(Font_Large, "AVERAGE NEEDED C", new Vector2(640, Pointer.Card_Y) + new Vector2(Indent, 122), Color.Black, 0, new Vector2(0, Font_Large.MeasureString("0").Y / 2), 0.35f, SpriteEffects.None, 0);
                            else if (Pointer.Selected == 5) spriteBatch.DrawString(Font_Large, "AVERAGE NEEDED B", new Vector2(640, Pointer.Card_Y) + new Vector2(Indent, 122), Color.Black, 0, new Vector2(0, Font_Large.MeasureString("0").Y / 2), 0.35f, SpriteEffects.None, 0);
                            else if (Pointer.Selected == 6) spriteBatch.DrawString(Font_Large, "AVERAGE NEEDED B", new Vector2(640, Pointer.Card_Y) + new Vector2(Indent, 122), Color.Black, 0, new Vector2(0, Font_Large.MeasureString("0").Y / 2), 0.35f, SpriteEffects.None, 0);
                            else if (Pointer.Selected == 7) spriteBatch.DrawString(Font_Large, "AVERAGE NEEDED A", new Vector2(640, Pointer.Card_Y) + new Vector2(Indent, 122), Color.Black, 0, new Vector2(0, Font_Large.MeasureString("0").Y / 2), 0.35f, SpriteEffects.None, 0);
                        }
                    }
                }
                if (Can_Play_Level) spriteBatch.Draw(image_play, new Vector2(640 - image_card[Pointer.Selected].Width / 2, Pointer.Card_Y + image_card[Pointer.Selected].Height / 2 - image_play.Height), null, Color.White, 0, Vector2.Zero, 1, SpriteEffects.None, 0);
                else spriteBatch.Draw(image_exit, new Vector2(640 - image_card[Pointer.Selected].Width / 2, Pointer.Card_Y + image_card[Pointer.Selected].Height / 2 - image_play.Height), null, Color.White, 0, Vector2.Zero, 1, SpriteEffects.None, 0);
            }
            spriteBatch.Draw(image_control_back, new Vector2(128, 648 - image_control_back.Height / 2), null, Color.White, 0, new Vector2(0, image_control_back.Height / 2), 1, SpriteEffects.None, 0);
            spriteBatch.DrawString(Font, "BACK", new Vector2(128 + image_control_back.Width + 5, 648 - image_control_back.Height / 2 + 2), Color.White, 0, new Vector2(0, Font.MeasureString("0").Y / 2), 0.75f, SpriteEffects.None, 0);
        }
        /// <summary>
        /// Starts the phone step at stage 0. Phone_Nav only runs once the win video has stopped.
        /// </summary>
        void Phone_Init()
        {
            Phone.Active = true;
            Phone.Stage = 0;
        }
        /// <summary>
        /// Four-stage phone minigame. Stage 0 waits for A and generates her number. Stage 1 shows
        /// it for Counter_Max frames. Stage 2 collects the player's entry through the Guide
        /// keyboard and scores the stage. Stage 3 shows the result until A closes it. It reads
        /// Control, so callers must have refreshed Control this frame.
        /// </summary>
        void Phone_Nav()
        {
            if (Phone.Stage == 0)
            {
                if (Control.Buttons.A == ButtonState.Released) A_Pressed = false;
                if (Control.Buttons.A == ButtonState.Pressed && !A_Pressed)
                {
                    Phone.Stage = 1;
                    Phone.Counter = Phone.Counter_Max;

                    Phone.Her_Number = "";
                    for (int a = 0; a < Phone.Digits.Length; a++)
                    {
                        // Digits at positions 0, 3 and 6 are drawn from 1 to 9, so no group starts
                        // with 0. Every other position is drawn from 0 to 9.
                        if (a != 0 && a != 3 && a != 6) Phone.Digits[a] = MyMath.GetRandomInteger(0, 9);
                        else Phone.Digits[a] = MyMath.GetRandomInteger(1, 9);
                        Phone.Her_Number += Phone.Digits[a].ToString();
                    }
                    MySoundBank.PlayCue("click");
                    A_Pressed = true;
                }
            }
            else if (Phone.Stage == 1)
            {
                // Shows her number for Counter_Max frames, then moves on to the keyboard.
                Phone.Counter--;
                if (Phone.Counter == 0) Phone.Stage = 2;
            }
            else if (Phone.Stage == 2)
            {
                // The keyboard request is retried every frame until the Guide accepts it. If it
                // throws, Keyboard_Result stays null and the next call tries again.
                if (Keyboard_Result == null)
                {
                    try
                    {
                        Keyboard_Result = Guide.BeginShowKeyboardInput((PlayerIndex)Primary_Pad, "PDA", "Enter Her Phone Number", "", null, null);
                    }
                    catch
                    {
                    }
                }
                else
                {
                    if (Keyboard_Result.IsCompleted)
                    {
                        Phone.Stage = 3;
                        Phone.My_Number = Guide.EndShowKeyboardInput(Keyboard_Result);
                        // A cancelled keyboard returns null. Using an empty string lets the
                        // comparison and drawing below run unchanged, and counts the entry as a
                        // miss.
                        if (Phone.My_Number == null) Phone.My_Number = "";
                        // Input longer than 15 characters is cut to its first 10. Input of 11 to
                        // 15 characters is kept whole and compared as entered. For example, a
                        // 17-character entry becomes Remove(10, 7), which keeps characters 0 to 9.
                        if (Phone.My_Number.Length > 15) Phone.My_Number = Phone.My_Number.Remove(10, Phone.My_Number.Length - 10);
                        if (Phone.Her_Number != Phone.My_Number)
                        {
                            // A wrong phone number is recorded as clip index 0. No stage uses clip
                            // 0 as a "WRONG" or "MINIGAME" clip, so this entry never collides with
                            // a dialogue mistake.
                            Wrong_Answers.Add(0);
                            MySoundBank.PlayCue("boo");
                        }

                        // The stage counts as complete even when the phone number is missed. The
                        // miss only lowers the score.
                        Level_Complete[Pointer.Selected] = true;
                        // Stage score is the share of mistakes avoided: (max − distinct mistakes)
                        // / max. Stage_Score_Max for each stage equals its number of "WRONG" clips
                        // plus one minigame plus one phone entry, so the result stays between 0
                        // and 1. For example, stage 0 (max 6) with 2 distinct mistakes gives 4/6 ≈
                        // 0.667, which shows as "C".
                        Stage_Score = (float)(Stage_Score_Max[Pointer.Selected] - Wrong_Answers.Count) / Stage_Score_Max[Pointer.Selected];
                        // With >=, an equal score also triggers a save, not only a better one.
                        if (Stage_Score >= Best_Score[Pointer.Selected])
                        {
                            Best_Score[Pointer.Selected] = Stage_Score;
                            // Save_Waiting is turned into a 120-frame save countdown by Play_Nav
                            // on the next pass through the WIN branch.
                            Save_Waiting = true;
                        }

                        // Raises the report card so its bottom edge sits on top of the question
                        // bar above the bottom safe margin.
                        Pointer.Card_Target_Y = 648 - image_question_bar.Height - image_card[Pointer.Selected].Height / 2;
                        // Resetting the handle lets the next stage's phone step open a new
                        // keyboard.
                        Keyboard_Result = null;
                    }
                }
            }
            else
            {
                if (Control.Buttons.A == ButtonState.Released) A_Pressed = false;
                if (Control.Buttons.A == ButtonState.Pressed && !A_Pressed)
                {
                    Phone.Active = false;
                    MySoundBank.PlayCue("card");
                    A_Pressed = true;
                }
            }
        }
        void Phone_Draw()
        {
            if (Phone.Active)
            {
                if (Phone.Stage == 0)
                {
                    spriteBatch.Draw(image_question_bar, new Vector2(640, 360), null, Color.White, 0, new Vector2(image_question_bar.Width / 2, image_question_bar.Height / 2), 1, SpriteEffects.None, 0);
                    spriteBatch.DrawString(Font, "Jessica is about to tell you her phone number.", new Vector2(640, 340), Color.Black, 0, new Vector2(Font.MeasureString("Jessica is about to tell you her phone number.").X / 2, Font.MeasureString("0").Y / 2), 1, SpriteEffects.None, 0);
                    spriteBatch.DrawString(Font, "You will only have 5 seconds to memorize it.", new Vector2(640, 380), Color.Black, 0, new Vector2(Font.MeasureString("You will only have 5 seconds to memorize it.").X / 2, Font.MeasureString("0").Y / 2), 1, SpriteEffects.None, 0);
                    spriteBatch.Draw(image_control_a, new Vector2(640 + image_question_bar.Width / 2 - image_control_a.Width / 2 - 5, 360 + image_question_bar.Height / 2 - image_control_a.Height / 2 - 5), null, Color.White, 0, new Vector2(image_control_a.Width / 2, image_control_a.Height / 2), 1, SpriteEffects.None, 0);
                }
                else if (Phone.Stage == 1)
                {
                    spriteBatch.Draw(image_text_bar, new Vector2(640, 360), null, Color.White, 0, new Vector2(image_text_bar.Width / 2, image_text_bar.Height / 2), 1, SpriteEffects.None, 0);
                    spriteBatch.DrawString(Font_Large, Phone.Her_Number, new Vector2(640, 363), Color.Black, 0, new Vector2(Font_Large.MeasureString(Phone.Her_Number).X / 2, Font_Large.MeasureString("0").Y / 2), 0.7f, SpriteEffects.None, 0);
                }
                else if (Phone.Stage == 3)
                {
                    spriteBatch.Draw(image_question_bar, new Vector2(640, 360), null, Color.White, 0, new Vector2(image_question_bar.Width / 2, image_question_bar.Height / 2), 1, SpriteEffects.None, 0);
                    if (Phone.My_Number == Phone.Her_Number)
                        spriteBatch.DrawString(Font_Large, "RIGHT", new Vector2(640, 363), Color.Green, 0, new Vector2(Font_Large.MeasureString("RIGHT").X / 2, Font_Large.MeasureString("0").Y / 2), 1, SpriteEffects.None, 0);
                    else
                    {
                        spriteBatch.DrawString(Font, "WRONG", new Vector2(640, 330), Color.Red, 0, new Vector2(Font.MeasureString("WRONG").X / 2, Font.MeasureString("0").Y / 2), 1, SpriteEffects.None, 0);
                        spriteBatch.DrawString(Font, "Her phone number is " + Phone.Her_Number, new Vector2(640, 360), Color.Black, 0, new Vector2(Font.MeasureString("Her phone number is " + Phone.Her_Number).X / 2, Font.MeasureString("0").Y / 2), 1, SpriteEffects.None, 0);
                        spriteBatch.DrawString(Font, "You entered " + Phone.My_Number, new Vector2(640, 390), Color.Black, 0, new Vector2(Font.MeasureString("I entered " + Phone.My_Number).X / 2, Font.MeasureString("0").Y / 2), 1, SpriteEffects.None, 0);
                    }
                    spriteBatch.Draw(image_control_a, new Vector2(640 + image_question_bar.Width / 2 - image_control_a.Width / 2 - 5, 360 + image_question_bar.Height / 2 - image_control_a.Height / 2 - 5), null, Color.White, 0, new Vector2(image_control_a.Width / 2, image_control_a.Height / 2), 1, SpriteEffects.None, 0);
                }
            }
        }
        void Help_Nav()
        {
            Control = GamePad.GetState((PlayerIndex)Primary_Pad);
            if (Control.Buttons.Back == ButtonState.Pressed)
            {
                FadeTo(state.Title);
                MySoundBank.PlayCue("click");
                Back_Pressed = true;
            }
        }
        void Help_Draw()
        {
            spriteBatch.Draw(image_help, Vector2.Zero, Color.White);
            spriteBatch.Draw(image_control_back, new Vector2(1152 - image_control_back.Width, 648 - image_control_back.Height / 2), null, Color.White, 0, new Vector2(0, image_control_back.Height / 2), 1, SpriteEffects.None, 0);
            // Right-aligns "BACK" against the button icon. The measured width is multiplied by the
            // 0.75 draw scale.
            spriteBatch.DrawString(Font, "BACK", new Vector2(1152 - image_control_back.Width - 5 - Font.MeasureString("BACK").X * 0.75f, 648 - image_control_back.Height / 2 + 2), Color.Black, 0, new Vector2(0, Font.MeasureString("0").Y / 2), 0.75f, SpriteEffects.None, 0);
        }
        void Draw_Main_Menu()
        {
            // Menu rows are 40 px apart starting at y = 160. In trial mode the Unlock row takes
            // the fourth slot and pushes Music down to the fifth.
            int x = 128 + image_control_back.Width / 2;
            int x2 = x + 30;
            int y = 40;
            int o = 160;
            spriteBatch.Draw(image_control_a, new Vector2(x, o), null, Color.White, 0, new Vector2(image_control_a.Width / 2, image_control_a.Height / 2), 1, SpriteEffects.None, 0);
            spriteBatch.DrawString(Font, "Play", new Vector2(x2, o), Text_Color, 0, new Vector2(0, Font.MeasureString("0").Y / 2), 1, SpriteEffects.None, 0);
            spriteBatch.Draw(image_control_x, new Vector2(x, o + y), null, Color.White, 0, new Vector2(image_control_x.Width / 2, image_control_x.Height / 2), 1, SpriteEffects.None, 0);
            spriteBatch.DrawString(Font, "How To Play", new Vector2(x2, o + y), Text_Color, 0, new Vector2(0, Font.MeasureString("0").Y / 2), 1, SpriteEffects.None, 0);
            
            spriteBatch.Draw(image_control_y, new Vector2(x, o + y * 2), null, Color.White, 0, new Vector2(image_control_x.Width / 2, image_control_x.Height / 2), 1, SpriteEffects.None, 0);
            spriteBatch.DrawString(Font, "Pinecone Interactive", new Vector2(x2, o + y * 2), Text_Color, 0, new Vector2(0, Font.MeasureString("0").Y / 2), 1, SpriteEffects.None, 0);
            
            if (Guide.IsTrialMode)
            {
                spriteBatch.Draw(image_control_b, new Vector2(x, o + y * 3), null, Color.White, 0, new Vector2(image_control_x.Width / 2, image_control_x.Height / 2), 1, SpriteEffects.None, 0);
                spriteBatch.DrawString(Font, "Unlock Full Game", new Vector2(x2, o + y * 3), Text_Color, 0, new Vector2(0, Font.MeasureString("0").Y / 2), 1, SpriteEffects.None, 0);
                
                spriteBatch.Draw(image_control_lb, new Vector2(x, o + y * 4), null, Color.White, 0, new Vector2(image_control_lb.Width / 2, image_control_lb.Height / 2), 1, SpriteEffects.None, 0);
                if (Music_Is_On)
                    spriteBatch.DrawString(Font, "Music (on)", new Vector2(x2, o + y * 4), Text_Color, 0, new Vector2(0, Font.MeasureString("0").Y / 2), 1, SpriteEffects.None, 0);
                else
                    spriteBatch.DrawString(Font, "Music (off)", new Vector2(x2, o + y * 4), Text_Color, 0, new Vector2(0, Font.MeasureString("0").Y / 2), 1, SpriteEffects.None, 0);
            }
            else
            {
                spriteBatch.Draw(image_control_lb, new Vector2(x, o + y * 3), null, Color.White, 0, new Vector2(image_control_lb.Width / 2, image_control_lb.Height / 2), 1, SpriteEffects.None, 0);
                if (Music_Is_On)
                    spriteBatch.DrawString(Font, "Music (on)", new Vector2(x2, o + y * 3), Text_Color, 0, new Vector2(0, Font.MeasureString("0").Y / 2), 1, SpriteEffects.None, 0);
                else
                    spriteBatch.DrawString(Font, "Music (off)", new Vector2(x2, o + y * 3), Text_Color, 0, new Vector2(0, Font.MeasureString("0").Y / 2), 1, SpriteEffects.None, 0);
            }
        }
        #endregion

        #region Secondary Functions
        /// <summary>
        /// Only starts the fade. The state change and its Init happen in FadeScreen once the screen
        /// is black.
        /// </summary>
        void FadeTo(state next_state)
        {
            TargetState = next_state;
            FadeTarget = 255;
        }
        /// <summary>
        /// Called from Draw, so screen transitions happen once per drawn frame. Fade rises 15 per
        /// frame: 255 / 15 = 17 frames to full black. Then the state switches, its Init runs, and
        /// FadeTarget drops to 0 to fade back in over another 17 frames.
        /// </summary>
        void FadeScreen()
        {
            if (Fade < FadeTarget)
            {
                Fade += 15;
                if (Fade >= FadeTarget)
                {
                    Fade = FadeTarget;
                    State = TargetState;
                    // Each Init runs while the screen is fully black, so its resets are never seen
                    // mid-frame.
                    if (State == state.Title) Init_Title();
                    if (State == state.SDG) SDG_Init();
                    if (State == state.Map) Map_Init();
                    if (State == state.Play) Init_Level();
                    FadeTarget = 0;
                }
            }
            // This also runs in the frame that just reached black, so fading out starts at once.
            // When Fade is already 0 it would drop to −15, and the clamp returns it to 0.
            if (Fade >= FadeTarget)
            {
                Fade -= 15;
                if (Fade <= FadeTarget) Fade = FadeTarget;
            }
        }
        /// <summary>
        /// Pausing is refused on the win screen. Only the music cue and the video are paused; the
        /// rest of Play_Nav is gated by Pause.
        /// </summary>
        void Pause_Game()
        {
            if (Girl[Pointer.Selected].Clip[Video_Number].Option_A != "WIN")
            {
                if (Music.IsPlaying) Music.Pause();
                if (player.State == MediaState.Playing) player.Pause();
                Pause = true;
            }
        }
        void UnPause_Game()
        {
            if (Music.IsPaused) Music.Resume();
            if (player.State == MediaState.Paused) player.Resume();
            Pause = false;
        }
        #endregion

        #region Music Functions
        /// <summary>
        /// Shuffles Tracks into Playlist without repeats by removing each pick from the pool. With
        /// one track, the order is trivially that track.
        /// </summary>
        void Create_Playlist()
        {
            List<string> temp = new List<string>();
            for (int a = 0; a < Tracks.Length; a++) temp.Add(Tracks[a]);
            Playlist = new List<string>();
            for (int a = 0; a < Tracks.Length; a++)
            {
                int rand = MyMath.GetRandomInteger(0, temp.Count - 1);
                Playlist.Add(temp[rand]);
                temp.RemoveAt(rand);
            }
            Track = 0;
        }
        void Play_Music()
        {
            // When the current cue ends, the next playlist entry starts, wrapping to the start.
            // The cue created in Initialize is never played, so the first frame here replaces it.
            if (!Music.IsPlaying && Music_Is_On)
            {
                Music = MySoundBank.GetCue(Playlist[Track]);
                Music.Play();
                Track++;
                if (Track > Playlist.Count - 1) Track = 0;
            }
        }
        #endregion

        #region Error Functions
        /// <summary>
        /// Queues a message box for Error_Show. Update halts game logic while Error.Show is set.
        /// </summary>
        void Error_Call(PlayerIndex player, string title, string text, List<string> buttons, MessageBoxIcon alert)
        {
            Error.Player = player;
            Error.Show = true;
            Error.Requested = true;
            Error.Title = title;
            Error.Text = text;
            Error.Buttons = buttons;
            Error.Alert = alert;
        }
        /// <summary>
        /// Shows the queued message box once the Guide is free, then polls until the player
        /// answers. If the Guide refuses the request, the message is dropped rather than retried.
        /// </summary>
        void Error_Show()
        {
            if (Error.Show)
            {
                if (!Guide.IsVisible && Error.Requested)
                {
                    try
                    {
                        Error.Result = Guide.BeginShowMessageBox(Error.Player, Error.Title, Error.Text, Error.Buttons, 0, Error.Alert, null, null);
                        Error.Requested = false;
                    }
                    catch
                    {
                        Error.Show = false;
                    }
                }
                if (!Error.Requested)
                {
                    if (Error.Result.IsCompleted)
                    {
                        if (Error.Text == "QUIT GAME?")
                        {
                            if (Guide.EndShowMessageBox(Error.Result) == 1) FadeTo(state.Title);
                        }
                        else Guide.EndShowMessageBox(Error.Result);
                        Error.Show = false;
                    }
                }
            }
        }
        #endregion

        #region Data Functions
        /// <summary>
        /// Multi-frame state machine called each Update until DataLoaded is set. The first call
        /// opens the storage selector; later calls poll it. On completion it opens the container
        /// and either creates a new save (then writes defaults after the 120-frame countdown) or
        /// reads the existing one. A cancelled selector (null device) still ends with DataLoaded
        /// set, so play continues with the progress already in memory.
        /// </summary>
        void LoadData(SaveGameData data)
        {
            if (!Guide.IsVisible)
            {
                if (!StorageDeviceSelected)
                {
                    try
                    {
                        // If the Guide will not open the selector, everything goes back to the
                        // Press Start screen.
                        iasyncresult = Guide.BeginShowStorageDeviceSelector((PlayerIndex)Primary_Pad, null, null);
                        StorageDeviceSelected = true;
                    }
                    catch
                    {
                        Signed_In = false;
                        DataLoaded = false;
                        StorageDeviceSelected = false;
                        Press_Start = true;
                    }
                }
                if (StorageDeviceSelected)
                {
                    if (iasyncresult.IsCompleted)
                    {
                        storagedevice = Guide.EndShowStorageDeviceSelector(iasyncresult);
                        if (storagedevice != null)
                        {
                            if (storagedevice.IsConnected)
                            {
                                try { container = storagedevice.OpenContainer(File_Name); }
                                catch { StorageDeviceSelected = false; }
                                if (StorageDeviceSelected)
                                {
                                    string filepath = Path.Combine(container.Path, File_Name + ".sav");
                                    if (!File.Exists(filepath))
                                    {
                                        filestream = File.Open(filepath, FileMode.CreateNew);
                                        CreateData();
                                        SaveGameRequested = 120;
                                    }
                                    else
                                    {
                                        try
                                        {
                                            filestream = File.Open(filepath, FileMode.Open);
                                            XmlSerializer serializer = new XmlSerializer(typeof(SaveGameData));
                                            XmlReaderSettings settings = new XmlReaderSettings();
                                            // Reading the save with DTDs prohibited and no
                                            // resolver means the file cannot pull in external
                                            // entities.
                                            settings.ProhibitDtd = true;
                                            settings.XmlResolver = null;
                                            XmlReader reader = XmlReader.Create(filestream, settings);
                                            savegamedata = (SaveGameData)serializer.Deserialize(reader);
                                            // Load_Set runs inside the try. A file whose arrays
                                            // hold fewer than 8 entries makes it throw, and that
                                            // is handled the same way as a corrupt file.
                                            Load_Set();
                                        }
                                        catch
                                        {
                                            // A failed read wipes in-memory progress, returns to
                                            // Press Start and explains the problem in a message
                                            // box.
                                            CreateData();
                                            Signed_In = false;
                                            DataLoaded = false;
                                            StorageDeviceSelected = false;
                                            Press_Start = true;
                                            Error_Call((PlayerIndex)Primary_Pad, "FILE CORRUPT", "The SAVE file has become corrupted.  Please use the Dashboard to remove the file named 'Mirror_Save' from the Storage Device.", new List<string> { "Ok" }, MessageBoxIcon.Alert);
                                        }
                                    }
                                    // Both success branches open filestream, so it is always set
                                    // when reached here.
                                    filestream.Close();
                                    container.Dispose();
                                }
                            }
                        }
                        if (StorageDeviceSelected) DataLoaded = true;
                    }
                }
            }
        }
        /// <summary>
        /// Expects LoadData to have run the selector already: it reads that selector's iasyncresult
        /// and storagedevice. FileMode.Create replaces the whole previous save.
        /// </summary>
        void SaveData()
        {
            if (Gamer.SignedInGamers[(PlayerIndex)Primary_Pad] != null)
            {
                if (iasyncresult.IsCompleted)
                {
                    if (storagedevice != null)
                    {
                        if (storagedevice.IsConnected)
                        {
                            try
                            {
                                container = storagedevice.OpenContainer(File_Name);
                                string filepath = Path.Combine(container.Path, File_Name + ".sav");
                                filestream = File.Open(filepath, FileMode.Create);
                                XmlSerializer serializer = new XmlSerializer(typeof(SaveGameData));
                                // The live arrays are copied into savegamedata just before
                                // writing, so the file matches the current progress.
                                Save_Set();
                                serializer.Serialize(filestream, savegamedata);
                                filestream.Close();
                                container.Dispose();
                            }
                            catch
                            {
                                if (filestream != null) filestream.Close();
                                if (container != null) container.Dispose();
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Clears in-memory progress for a fresh profile or after a failed read. The save file
        /// itself is untouched until the next SaveData.
        /// </summary>
        void CreateData()
        {
            for (int a = 0; a < Level_Complete.Length; a++) Level_Complete[a] = false;
            for (int a = 0; a < Best_Score.Length; a++) Best_Score[a] = 0;
        }
        void Load_Set()
        {
            for (int a = 0; a < Level_Complete.Length; a++) Level_Complete[a] = savegamedata.Level_Complete[a];
            for (int a = 0; a < Best_Score.Length; a++) Best_Score[a] = savegamedata.Best_Score[a];
        }
        void Save_Set()
        {
            for (int a = 0; a < Level_Complete.Length; a++) savegamedata.Level_Complete[a] = Level_Complete[a];
            for (int a = 0; a < Best_Score.Length; a++) savegamedata.Best_Score[a] = Best_Score[a];
        }
        /// <summary>
        /// Watches the primary pad's profile after Start. A sign-out, or a different gamertag
        /// appearing, cancels any pending save, forces the storage selector to run again and opens
        /// the sign-in pane. Otherwise it records the gamertag and drives LoadData until the data
        /// is loaded.
        /// </summary>
        void Check_Profile()
        {
            if (Uses_Data)
            {
                if (!Press_Start && State != state.Load && State != state.Splash)
                {
                    if (Gamer.SignedInGamers[(PlayerIndex)Primary_Pad] == null || (Signed_In && Gamer.SignedInGamers[(PlayerIndex)Primary_Pad].Gamertag != Primary_Player_Name))
                    {
                        SaveGameRequested = 0;
                        DataLoaded = false;
                        StorageDeviceSelected = false;

                        // Asks for one sign-in pane with offline profiles allowed. Update pauses
                        // game logic while the Guide is open.
                        Guide.ShowSignIn(1, false);
                    }
                    else
                    {
                        if (!Signed_In)
                        {
                            Signed_In = true;
                            Primary_Player_Name = Gamer.SignedInGamers[(PlayerIndex)Primary_Pad].Gamertag;
                        }
                        if (!DataLoaded) LoadData(savegamedata);
                        else
                        {
                            if (storagedevice == null)
                            {
                                DataLoaded = false;
                                StorageDeviceSelected = false;
                            }
                        }
                    }
                    // A storage device removed after loading forces a new selection and load on
                    // the next pass.
                    if (storagedevice != null && !storagedevice.IsConnected)
                    {
                        if (DataLoaded)
                        {
                            DataLoaded = false;
                            StorageDeviceSelected = false;
                        }
                    }
                }
            }
        }
        #endregion
    }
}
