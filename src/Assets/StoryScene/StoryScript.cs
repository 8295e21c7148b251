/*
 * Runs the story mode as a chain of coroutines: title cards, a typewriter dialogue box with
 * speaker portraits, and choice panels whose handlers may raise the six RIASEC counters on
 * GameManager before starting the next coroutine. Each dialogue coroutine points the shared
 * chapter and part fields at lines in the string arrays, types one line, then waits for ClickNext.
 * ClickNext either cuts the typing short through isSkip or advances part and releases the wait
 * through isNextPart. A sequence ends by handing back free play through GameManager.Status and
 * StoryScene, or by loading another scene additively after turning off the EventSystem. On day
 * five the counters are turned into one RIASEC type and a recommended job.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Every coroutine below is started on this component. A StopAllCoroutines call here, as in
/// SkipStartDialog, therefore halts whatever story sequence is running, not only the intro.
/// </summary>
public class StoryScript : MonoBehaviour {

    /// <summary>
    /// The BlockManager chosen in Start. The GameManager is read from the same GameObject through
    /// GetComponent at each use, and UiManager, CurrPlayer and IsActive are reached through it.
    /// Nearly every method dereferences it, so Start must have assigned it before any story
    /// coroutine or click handler runs.
    /// </summary>
    BlockManager manager;

    /// <summary>
    /// Large centred text used for title cards such as "Day 1 - At Dormitory", the intro lines, the
    /// warning messages and the end lines. Its Animator takes Show and Hide triggers, and a
    /// BoxCollider on it is switched on only while the intro plays.
    /// </summary>
    public Text TxtDialog;
    /// <summary>
    /// Second centred text with its own Animator. It is shown once after the intro lines and once
    /// for the last line of textEndStory.
    /// </summary>
    public Text TxtQuote;
    /// <summary>
    /// Body of the dialogue box, rebuilt character by character by the typewriter loops.
    /// TxtDialogName below holds the speaker name and is deactivated for narration lines.
    /// </summary>
    public Text TxtDialogText;
    public Text TxtDialogName;

    /// <summary>
    /// Dialogue box background. Coroutines activate its GameObject before setting Show, and after
    /// Hide they wait one second before deactivating it, because a deactivated GameObject stops its
    /// Animator and the Hide animation would not play.
    /// </summary>
    public Animator DialogBg;
    /// <summary>
    /// Portrait slots at each side of the box. Their Image component receives the speaker's sprite,
    /// and their Animators take Show, Hide, HoldIn and HoldOut triggers; in most two-person
    /// exchanges the listener's slot gets HoldIn and the slot of the person speaking again gets
    /// HoldOut.
    /// </summary>
    public Animator LeftCharacterImg;
    public Animator RightCharacterImg;

    /// <summary>
    /// Seconds waited per typed character. Most loops add a separate 0.12 s wait before '.', '!' or
    /// '?' and use 0.07 s for ',', so with 0.02 the text "Ok." takes 0.02 + 0.02 + 0.12 + 0.02 =
    /// 0.18 s. Each WaitForSeconds resumes on a frame, so the real pace is also bounded by the
    /// frame rate.
    /// </summary>
    float textSpeed = 0.02f;

    /// <summary>
    /// Row of textStory being played. On day five it doubles as the question cursor: the Yes and No
    /// handlers step it from 24 to 36, and ShowDay5Scene4 reads it to tell whether the
    /// questionnaire is just starting.
    /// </summary>
    int chapter;
    /// <summary>
    /// Index of the line shown within the current textStory row or side-story array. Each coroutine
    /// sets its start value, ClickNext advances it, and the while condition of each loop holds the
    /// last index of that section.
    /// </summary>
    int part;

    /// <summary>
    /// Portrait images that the coroutines assign to the two slots according to who speaks;
    /// TeacherSprite is used by most class scenes.
    /// </summary>
    public Sprite MaxSprite;
    public Sprite MiliaSprite;
    public Sprite TitaniaSprite;
    public Sprite CharlesSprite;
    public Sprite MarkSprite;
    public Sprite RichardSprite;
    public Sprite TeacherSprite;

    /// <summary>
    /// Choice panels of the five school days. A coroutine sets Show on a panel once its lead-in
    /// lines are read, and the matching click handler sets Hide before starting the follow-up
    /// coroutine.
    /// </summary>
    public Animator RIASECButtonDay1;
    public Animator RIASECButtonDay2;
    public Animator RIASECButtonDay3;
    public Animator RIASECButtonDay4;
    public Animator RIASECButtonDay5;

    /// <summary>
    /// Choice panels of the four side stories, two each; the number in the name is the scene of
    /// that story that shows the panel.
    /// </summary>
    public Animator MaxButtonScene1;
    public Animator MaxButtonScene3;
    public Animator MiliaAndTitaniaButtonScene1;
    public Animator MiliaAndTitaniaButtonScene2;
    public Animator CharlesButtonScene1;
    public Animator CharlesButtonScene2;
    public Animator MarkAndRichardButtonScene1;
    public Animator MarkAndRichardButtonScene2;

    /// <summary>
    /// Set by ClickNext while a line is still being typed. The typewriter loop stops on it and the
    /// whole line is shown at once; every loop clears it before typing, so the initial true never
    /// reaches a line.
    /// </summary>
    bool isSkip = true;
    /// <summary>
    /// Set by ClickNext once a line is fully shown and buttons are enabled. Each dialogue loop
    /// spins on it one frame at a time and clears it before moving on.
    /// </summary>
    bool isNextPart;

    /// <summary>
    /// Classmate models in the 3D scene. Awake hides them; the after-school scenes place entries 0
    /// to 2 for unfinished side stories, and the final day-five scene places entries 0 to 5, so
    /// that scene needs at least six entries.
    /// </summary>
    public GameObject[] Friend;
    /// <summary>
    /// Teacher model; hidden in Awake and at the start of each after-school scene and of the last
    /// day-five scene.
    /// </summary>
    public GameObject Teacher;

    /// <summary>
    /// Interaction colliders of the side stories, paired by index with FriendArrow. The
    /// after-school scenes switch on slots 0 and 1 while the matching DoneSideStory entry is still
    /// 0.
    /// </summary>
    public Collider[] FriendCollider;
    public GameObject[] FriendArrow;

    /// <summary>
    /// Background image of the shop part of Max's story; hidden in Start and turned on only by
    /// ShowMaxStoryScene3.
    /// </summary>
    public GameObject ShopBg;

    /// <summary>
    /// Six intro lines shown one at a time on TxtDialog by WaitForShowStartDialog before day one
    /// begins.
    /// </summary>
    string[] textDialog = {
        "When we were kids we certainly have a dream for our future",
        "Whether it is become a teacher, a fire fighter, a pianist and many more",
        "Even thought we still didn’t know how to achieve it",
        "But when having a goal we feel that we dare to step forward",
        "To the future and feel enthusiastic",
        "To become something that we dream for"
    };

    /// <summary>
    /// Story rows indexed by chapter: 0 day-one dormitory, 1 first class with parts 8 to 10 after
    /// the choice, 2 after school, 3 and 4 day two, 6 to 10 day three, 11 to 20 day four, 21 to 38
    /// day five with 24 to 35 holding one guidance question each. Entries [23][2], [38][0] and
    /// [36][1] are overwritten at run time, so their positions must not move.
    /// </summary>
    string[][] textStory = {
        new string[] {
            "*piip* *piip*",
            "Today is your first that in 3rd year at High School, and of course the first thing that you see when you wake up is your dorm room ceiling.",
            "You have been here for almost three year, and of course for the next year you will not see same scenery again, and maybe you will not be able to meet yourfriend again and not be able to feel the same experience anymore.",
            "Within that taught in your mind suddenly your body feeling weak and not eager to do anything.",
            "But suddenly something cross in your mind, which is that next year you will also starting to work.\nThat feeling just vanish, it change into curiosity feeling, what job will you get?",
            "What kind of new people that you will meet? What kind of new environment that you will feel?\nYou decided to think about it later, first thing you need to do in this morning is going to school.",
            "Like always your school start at <color=red>8 AM</color> from <color=red>Monday-Friday</color> so you have to prepare yourself before that, not want be late for school."
        },
        new string[] {
            "Good morning class",
            "Good morning sir!",
            "Well, what a nice spirit that you have after some holiday hahaha!",
            "Ok, let’s begin our class",
            "Like all of you know that next year all of you will be graduated and of course all of you will be start working, if you not work how can you even fill your stomach?",
            "As long as you working you will get a Dc, do you guys know what Dc stands for?\nYes Dc are abbreviation from DREAM COIN that is our currency.",
            "While having enough Dc you can pay for your daily needs for example food, drinks and also rent, think before do, that’s you have to bear in your mind while using your Dc!",
            "Then you think, if you have many Dc what will you do?",
            "Oh! I also want to remind you in <color=red>5 days ahead</color> each of you will do some <color=red>career guidance</color>, which will help you by recommend you about what job that match with your interest, personality and talent,\nyou can also discuss about some job in there.",
            "Also it’s a good opportunity for you who still haven’t find a job that suit to you.",
            "Ok, that’s class for today, class dismiss."
        },
        new string[] {
            "When school is over, you have free time.\nYou can go whenever you like or talk to your friend about an interesting topic, and at 9 PM you will eventually back to the dorm."
        },
        new string[] {
            "It’s already morning and it’s still 6 o’clock, you still have some time before the school start.",
            "What do you want to do before going to school?"
        },
        new string[] {
            "Good morning class, today we will learn about Indonesian the official language of Republic of Indonesia.",
            "Today’s topic is about the History of Indonesian language.",
            "First of all let me explain about Republic of Indonesia.",
            "Republic of Indonesia or you can say Indonesia is one of the many country that located in southeast Asia and it has also is the world’s fourth most populous country in the world.",
            "So Indonesian was originally a Malay language which detracted from a wide variety of other foreign languages and it’s still continuous to grow until now, which has been used since 7th century by Srivijaya Kingdom.",
            "The Malay language that use at that time known as market Malay because at that time many merchant use that to market its products both in the country and also outside their country.",
            ".....",
            "Lecturer continue his class....\n.....\n.....",
            "Ok, that’s the end of our class."
        },
        new string[] {
            "Today school is over.",
            "When school is over, you have free time.\nYou can go whenever you like or talk to your friend about an interesting topic, and at 9 PM you will eventually back to the dorm."
        },
        new string[] {
            "Good morning students, before we start today math class, let’s begin it with some quiz!",
            "It will help you remember topics before holiday.\nOk take out your paper, I will write the question in whiteboard.",
            "You read the whiteboard, there is one question that you confuse.",
            "Lusi have 30 pieces of candy, and she want to share it to her friends: Edward, Mira, Budi, Bayu, and Susi. For Budi and Edward each of them get six pieces of candy, Mira get 10 pieces, and Bayu get half from Budi pieces amount. How many pieces of candy that Susi get?"
        },
        new string[] {
            "You think you choose the correct answer.\nYou answer all question confidently."
        },
        new string[] {
            "You feel not satisfied with your answer.\nYou answer all question for today quiz, you are assure that your score will be fine."
        },
        new string[] {
            "Ok, times up! Stop! Do not write anything again and collect your answer into my desk.\nHey Milia! Didn’t you hear me?",
            "Wait a minute sir! Just little bit more!",
            "You see Milia hurried writing the answer.\nYou decide to collect your answer.",
            "How is it? Easy right? Hahahaha,\nI sure all of you will get full mark on today quiz.",
            "Ok then, let’s begin our class today, and open your text-book page....",
            "Today lesson continue...."
        },
        new string[] {
            "Now you have free time.\nYou can go whenever you like, and at 9 PM you will eventually back to the dorm."
        },
        new string[] {
            "Tomorrow is <color=red>career guidance</color>, you remember what your teacher said.",
            "\"Career guidance will help you by recommend you about what\njob that match with your interest, personality and talent,\nyou can also discuss about some job in there. Also it’s a good\nopportunity for you who still haven’t find a job that suit to you.\"",
            "Maybe it’s good to discuss some job to your teacher before you decide\nwhat kind of job that will you take after graduate.",
            "It’s already late, you decide to prepare to go to school."
        },
        new string[] {
            "Good Morning students. How are you today? Have you already decide what kind of job that you will take when graduate?",
            "Why don’t you guys try to be a teacher like me?\nIt’s very interesting you know, hahaha!",
            "Ok, enough whit the chit chat, let begin our class.",
            "Today we will learn about Mountain. Mountain is a terrane that soars higher than other terrane.",
            "A mountain are created from tectonic forces and volcanism, there are three type of mountain which is volcanic, fold, and block.",
            "First we start about volcanic....",
            "You feel bored, what do you want to do?"
        },
        new string[] {
            "You decide draw a doodle in your textbook\n....\nWow! The result is good! You feel proud in your skill."
        },
        new string[] {
            "You decide to take a nap...\nwhen you almost sleep, something bothering you.\nWhen you raise your head, you see your teacher is looking at you!",
            "What’s wrong? Are you feeling sick?",
            "You give your answer by shaking your head.\nAfter that the teacher nod and he continue the lesson."
        },
        new string[] {
            "You decide to take a note of today lesson\n....\nYou almost note everything that your teacher taught!"
        },
        new string[] {
            "You decide to talk to your friend which is sit next to you, suddenly you feel someone is looking at you!\nWhen you turn your face into the front you see the teacher is glaring at you!",
            "You decide to safe your conversation until break."
        },
        new string[] {
            "You decide to listen the lecturer until it’s over!"
        },
        new string[] {
            "You decide to thinking about what will you do\nafter graduate from school.\n....",
            "You still feeling confuse.\nMaybe tomorrow in career guidance you will find the answer."
        },
        new string[] {
            "Ok, that’s the end of our lesson for today, don’t forget to take some note for your exam. Class dismiss."
        },
        new string[] {
            "Now you have free time. You can go whenever you like, and at 9 PM you will eventually back to the dorm."
        },
        new string[] {
            "Today is <color=red>career guidance</color>,\nYou decide to hurry go to the class… "
        },
        new string[] {
            "Morning class, how are you today?\nToday we will held career guidance.\nAre you guys ready?",
            "Don’t be afraid to not get any job,\nI know all of you have a potential to be a successful\nperson in the future, all you need is just a courage,\na curiosity, and the spirit to never give up!",
            "Now I will called your name one by one.\nThe person that I mentioned after that please follow me."
        },
        new string[] {
            "Your friends is being called one by one...\nWhen you see your friend back to the class,\nthey smiling! It seem like they all already found\ntheir answer from a confusion that have been enveloped them.",
            "....\nAnd then you hear your name is called, so now it’s your turn,\nyou stand up from your chair and follow the teacher.",
            "Welcome, please sit down, <PlayerName>",
            "Before we start I want to ask you some question,\nI’m sure you can answer all the question.",
            "Hahaha! Don’t be so tense and afraid like that!\nIt will be alright, I will not bite you, so just answer my\nquestion according to your own feeling and give the honest answer, ok?",
            "In this question you can only answer using three option which are\nyes neutral, and no. Which is neutral means that you not like it but\nalso you don’t hate it. So let’s we start now."
        },
        new string[] {
            "Do you like to use smartphone,\nlaptop, computer and other electronic things?",
        },
        new string[] {
            "Do you like working in team?",
        },
        new string[] {
            "Do you like playing music instrument or\nsinging or act or dance or drawing?",
        },
        new string[] {
            "Do you like studying mathematic?",
        },
        new string[] {
            "Do you usually appointed to be the group leader, while working in the team?",
        },
        new string[] {
            "Do you like study?",
        },
        new string[] {
            "Do you like listen to your friend problem and help them?",
        },
        new string[] {
            "Do you like working your homework by yourself?",
        },
        new string[] {
            "Do you always not late at coming to school?",
        },
        new string[] {
            "Do you like playing, soccer, basketball\nand any other sports?",
        },
        new string[] {
            "Do you like reading a fiction story, like comic,\nfairy tale, and other?",
        },
        new string[] {
            "Do you interest at building your own business?",
        },
        new string[] {
            "Ok, that’s all the question. Now let’s we discuss it.",
            "From what I see from your answer and based on your\npersonality, you are an <RIASEC> person,\nand the job that suit well for you are: <Job Recommended>.",
            "I recommended you to take this job, by doing so I’m\nsure you will be more productive, happy, and feeling\nenjoy while working.",
            "But you can also trying to choose another job that different\nfrom it, but you need to put more effort in order you to do the\njob well. But still the choice is in your hand,\nso choose it wisely ok?",
            "Then our career guidance is end here,\nI hope from this you can finally reach your answer."
        },
        new string[] {
            "Your career guidance is over, then you decide to talk with others."
        },
        new string[] {
            "Hai, <PlayerName>! How is it? Did you already find your answer?\nAnd did you know teacher said that I’m fit to be a fire fighter!\nHe said that I have a capability to become a good fire fighter.\nWow I’m so excited finally my dreams will come true.",
            "That’s good to you Max, and for myself, I finally found my answer\nand I decided to become a teacher in this school! I want to become\nlike our teacher which always guiding and teaching us until we\nbecame what we are today. What about you Titania?",
            "Huh? Me? Well… teacher said that\nI’m fit in job that related to music.",
            "That good! You know you always good at playing piano,\nI think a job that related to music is fit you so well!",
            "Yeah I think so too.",
            "Teacher said to me that I fit if I’m starting my own\nbusiness, in order to do that I have to save enough\nmoney, hmm... maybe will start searching a\njob which will give me big salary.",
            "I will take a job programmer.\nI have planned it a long time ago.",
            "As expected from Charless, hahaha!\nFor me I will take a job in the office,\nmaybe as an auditor or accountant.",
            "By the way, how about continue out chit-chat\nwhile we are eating ice-cream in the shop next door?",
            "No objection.",
            "Yeah, that’s sound good.",
            "Sure, why not?",
            "Count me and Titania in!",
            "You agree to join them.",
            "OK, that settle then!\nAll of us will go eating ice-cream!\nCome on guys let’s go!",
            "School is end up for today, you and your friend go to\nshop next to our school to eat ice cream and continue\nthe chit-chat in there.",
            "You feel so happy, and this is the most beautiful\nmemory that you ever feel with your friends.....",
            "It is getting dark, you decide to go back to your\ndormitory and go to bed."
        }
    };

    /// <summary>
    /// Max's story read by part: 0 to 5 before the first choice, 6 after agreeing, 7 to 16 in the
    /// shop, 17 or 18 to 19 after the second choice, 20 and 21 to close, and 22 when the player
    /// declines. Start overwrites entry 11 with a greeting that includes the player name.
    /// </summary>
    string[] textMaxStory = {
        "Hey, did you know? There will be a career guidance!\nMaybe I will ask the teacher about fire fighter job information, who knows that he know when the fire department open their job vacancy!",
        "Oh by the way let's go to the shop! Let's go buy some snack for today.",
        "Hmm? Which shop?\nOf course the shop that <color=red>located next to our school</color>.",
        "Say, did you know that the shopkeeper in that shop is change? It said that the shopkeeper now is a guy and more of it the girls said he is so handsome! I want to see him, and compare which one is the most handsome person in this city me or him.",
        "Just kiding~\nHaha...",
        "Come on let's go!",
        "You decide to tag along with Max to the shop.",
        "*many people*",
        "Oh man look at this people, I bet they all want to see me!",
        "There we go again,\nof course they come here not to see you Max.",
        "Milia!",
        "Hello <PlayerName> and MR.Not Popular.",
        "That’s not my name!\nBy the way, What are you doing here?",
        "I just want to buy some orange juice and also want the see the new shopkeeper looks like.",
        "Oh sorry I have to go, Titania is waiting for me outside. See you guys!",
        "Ok, then I will get some snack.\nYou can buy everything that you need in here, just ask the shopkeeper about it.",
        "Man that was so hot in there! With that shop and so many people in there it makes me hard to breath! Anyway I finally able to see that shopkeeper he is more handsome than I thought!\nBy the way How about it? Do you get anything that you need?",
        "Ok that's good!",
        "Hahaha! Are you still going into that?",
        "Max laughing.",
        "Well anyway I got the thing that I want, well I have I have to go back now! See you tomorrow buddy!",
        "You see Max left.\nYou decide to go back to your dorm.",
        "Oh ok then, see you later buddy!"
    };

    /// <summary>
    /// Milia and Titania's story: 0 to 2 lead in, 3 to 18 after accepting, 19, 20 or 21 by the
    /// second choice, 22 to 26 to close, and 27 and 28 when declining. Start overwrites entries 0
    /// and 18 with text that includes the player name.
    /// </summary>
    string[] textMiliaAndTitaniaStory = {
        "Hi <PlayerName>,",
        "This is Milia and Titania your classmate, they are very close, you can always see this two together. Milia is cheerful and talkative person meanwhile Titania is a very nice and kind person and also quiet mysterious.",
        "Do you want to do homework together with me and Titania?",
        "Ok! Then let’s us sit over there.",
        "You, Milia and Titania sit around the table that combined with another table.\n....\nYou found a question that makes you confuse and decided to as Milia about it.",
        "Oh, I’m quite understand about it!\nDo you want me to teach you?",
        "You decide to accept the offer from Milia,\nMilia start explaining",
        "The way she explain is so easy to understand!\nNow you can answer that question.",
        "So... Milia how to use this formula?",
        "For this you need to substitute this into\n....",
        "Milia continue her explanation to Titania.\n....\n....\nFinally you have finish your homework.",
        "Finally we able to finish our homework for today!",
        "Yeah, with this I can continue writing my story.",
        "You still continue writing that story!?",
        "Yes, absolutely~",
        "Oh man, did you know what kind of story that she make?\nAh... I better not tell you about that you will\nhave a nightmare like me.",
        "You see Milia sigh and Titania looks like really happy.",
        "But that's my hobby!\nAnd I really enjoy writing that kind of romantic story.",
        "Haha! Ok ok I understand.\nBy the way <PlayerName>? What kind of book do you like to read?",
        "I like that too!",
        "We're same! I like that too!",
        "You just sounds like Max, hahaha!",
        "Well then I think we should end for it today,\nI have something else to do.",
        "Yeah me too, I want to continue with my story.",
        "See you tomorrow!",
        "Bye!",
        "You see Milia and Titania left, you decide to\ngo back to dorm today because it's already late.",
        "Ok, then maybe next time.",
        "You can choose to go back to your dorm immediately or\nspend your time with another classmate."
    };

    /// <summary>
    /// Charles's story: 0 and 1 lead in, 2 to 5 after the first choice, 6 and 7 or 8 by the second
    /// choice, 9 and 10 to close, and 11 when the player leaves him alone.
    /// </summary>
    string[] textCharlesStory = {
        "Hm....",
        "You see Charles was thinking about something, while wearing his headphone. Charles is one of your classmate he really like playing with his computer, and good at programming.\nYou can always see him wearing his headphone while he have a free time.",
        "...\n...\nAh, sorry I didn’t hear you back there.",
        "You see Charles is took off his headphone.",
        "Ah perfect timing, there is something that I want to ask you, Recently I planned to create a game, where the player able to learn something while they are playing it, but there still something bugging me.",
        "Should I do some research first or should I just do it without do a research?\nWhat’s do you think?",
        "Oh, I see, if I do the research first, then I can know more about what most people like and dislike, and also...",
        "Charles continue his talks",
        "Is that so? Hmm...",
        "Ok, thanks for your suggestion.\nBye for now.",
        "You see Charles left.\nYou decide to go back to your dorm.",
        "You decided to leave Charles alone."
    };

    /// <summary>
    /// Mark and Richard's story: 0 lead in, 1 to 8 after joining, 9, 10 or 11 to 12 by the second
    /// choice, 13 to close, and 14 when declining. Start overwrites entries 0 and 8 with text that
    /// includes the player name.
    /// </summary>
    string[] textMarkAndRichardStory = {
        "Hai! <PlayerName> wanna join us?",
        "When I graduated from this school I want to create my own business!",
        "Why don’t you start working in the office first?",
        "I don’t want to, I don’t like working in the office, because I have to sit for many hours on my desk.",
        "But if you work in the office, you can get initial capital in order to start your own business.",
        "But to get it you don’t have to work at the office you know, you can do anything else like....",
        "They start arguing.",
        "Let’s we decide which one is better!",
        "Say <PlayerName> which one is better between working in an office or starting your own business?",
        "Looks who's talking.",
        "See? I told you.",
        "I recommend you try to starting your own business.",
        "No you have to try to working in office.",
        "Mark and Richard start arguing again, you decide left them alone and go back to your dorm.",
        "Ok, see you."
    };

    /// <summary>
    /// Closing lines after day five. ShowDay5Scene8 shows every entry but the last on TxtDialog and
    /// the last on TxtQuote, so the closing question has to stay the final entry.
    /// </summary>
    string[] textEndStory = {
        "Congratulation you finally finish the story!",
        "You will now become an adult and you will need to enter the job-side which based on your choice.\nYou can try each jobs that available in Dream Life town.",
        "We recommend you the job that your teacher suggest, but you can also choose the job outside of it.",
        "So what job that will you choose?",
    };

    /// <summary>
    /// Hides every actor the story places later: classmates, teacher, side-story colliders and
    /// their arrows. Scenes then activate only what they position.
    /// </summary>
    void Awake() {
        // Friend may be empty, but each element present must be assigned, since SetActive is
        // called on it directly.
        if(Friend.Length > 0) {
            for (int i = 0; i < Friend.Length; i++) {
                Friend[i].SetActive(false);
            }
        }
        // A UnityEngine.Object converts to false when it is unassigned or destroyed, so an empty
        // Teacher slot is skipped.
        if (Teacher) {
            Teacher.SetActive(false);
        }

        // Each assigned collider is hidden together with the FriendArrow of the same index, so
        // FriendArrow must be at least as long as FriendCollider; an empty collider slot leaves
        // its arrow as it is.
        for (int i = 0; i < FriendCollider.Length; i++) {
            if (FriendCollider[i]) {
                FriendCollider[i].gameObject.SetActive(false);
                FriendArrow[i].gameObject.SetActive(false);
            }
        }
    }

	// Use this for initialization
	void Start () {
		// Takes the first of four tagged blocks that exists and whose BlockManager reports
		// IsActive, in the order block A, school hall, classroom, dormitory. FindGameObjectWithTag
		// returns null when no active object has the tag. Everything after this in Start reads
		// through manager, so one of the four must be active when this component starts.
		if(GameObject.FindGameObjectWithTag("BlockAObj") && GameObject.FindGameObjectWithTag("BlockAObj").GetComponent<BlockManager>().IsActive) {
            manager = GameObject.FindGameObjectWithTag("BlockAObj").GetComponent<BlockManager>();
        } else if (GameObject.FindGameObjectWithTag("SchoolHallObj") && GameObject.FindGameObjectWithTag("SchoolHallObj").GetComponent<BlockManager>().IsActive) {
            manager = GameObject.FindGameObjectWithTag("SchoolHallObj").GetComponent<BlockManager>();
        } else if (GameObject.FindGameObjectWithTag("ClassroomObj") && GameObject.FindGameObjectWithTag("ClassroomObj").GetComponent<BlockManager>().IsActive) {
            manager = GameObject.FindGameObjectWithTag("ClassroomObj").GetComponent<BlockManager>();
        }
        else if (GameObject.FindGameObjectWithTag("DormitoryObj") && GameObject.FindGameObjectWithTag("DormitoryObj").GetComponent<BlockManager>().IsActive) {
            manager = GameObject.FindGameObjectWithTag("DormitoryObj").GetComponent<BlockManager>();
        }

        // Writes the player name into the entries that contain <PlayerName>. The indices are
        // fixed, so inserting or reordering lines in these arrays means moving them too; the
        // arrays are created per component by the field initialisers, so the change stays on this
        // instance.
        textStory[23][2] = "Welcome, please sit down, " + manager.GetComponent<GameManager>().PlayerName;

        textStory[38][0] = "Hai, " + manager.GetComponent<GameManager>().PlayerName + "! How is it? Did you already find your answer?\nAnd did you know teacher said that I’m fit to be a fire fighter!\nHe said that I have a capability to become a good fire fighter.\nWow I’m so excited finally my dreams will come true.";

        // Entry 11 of Max's story is Milia's greeting in the shop scene.
        textMaxStory[11] = "Hello " + manager.GetComponent<GameManager>().PlayerName + " and MR.Not Popular.";

        // Entry 0 is Milia's first greeting; entry 18 is her question about books before the
        // second panel.
        textMiliaAndTitaniaStory[0] = "Hi " + manager.GetComponent<GameManager>().PlayerName + ",";
        textMiliaAndTitaniaStory[18] = "Haha! Ok ok I understand.\nBy the way " + manager.GetComponent<GameManager>().PlayerName + "? What kind of book do you like to read?";

        // Entry 0 is Mark's invitation, entry 8 the office-or-business question that leads to the
        // second panel.
        textMarkAndRichardStory[0] = "Hai! " + manager.GetComponent<GameManager>().PlayerName + " wanna join us?";
        textMarkAndRichardStory[8] = "Say " + manager.GetComponent<GameManager>().PlayerName + " which one is better between working in an office or starting your own business?";

        // GetComponent returns null when TxtDialog has no BoxCollider, which this check guards.
        // The collider stays off until the intro switches it on.
        if (TxtDialog.GetComponent<BoxCollider>()) {
            TxtDialog.GetComponent<BoxCollider>().enabled = false;
        }
        // When DialogBg is assigned, the name text, body text and both portraits are hidden too,
        // so those four references have to be assigned as well.
        if (DialogBg) {
            DialogBg.gameObject.SetActive(false);
            TxtDialogName.gameObject.SetActive(false);
            TxtDialogText.gameObject.SetActive(false);
            LeftCharacterImg.gameObject.SetActive(false);
            RightCharacterImg.gameObject.SetActive(false);
        }
        // ShopBg is optional here and starts hidden.
        if (ShopBg) {
            ShopBg.SetActive(false);
        }
    }

    /// <summary>
    /// Entry point of the intro. The sequence runs as a coroutine on this component so that
    /// SkipStartDialog can stop it.
    /// </summary>
    public void ShowStartDialog() {
        StartCoroutine(WaitForShowStartDialog());
    }

    /// <summary>
    /// Plays the six intro lines and the quote, then starts day one. Each line stays 4 s after Show
    /// and 1 s after Hide, so the lines take 30 s and the whole intro 40 s before ShowDay1Scene1
    /// starts.
    /// </summary>
    IEnumerator WaitForShowStartDialog() {
        // Waits one frame, so the intro begins on the frame after ShowStartDialog is called.
        yield return null;
        // The collider on TxtDialog is live for the length of the intro and switched off again
        // just before day one starts.
        TxtDialog.GetComponent<BoxCollider>().enabled = true;
        // Stop rather than Pause: AudioSource.Play later starts the clip again from the beginning.
        manager.GetComponent<GameManager>().AudioManager.MusicSrc.Stop();
        for(int i = 0; i < textDialog.Length; i++) {
            TxtDialog.text = textDialog[i];
            TxtDialog.GetComponent<Animator>().SetTrigger("Show");
            yield return new WaitForSeconds(4);
            TxtDialog.GetComponent<Animator>().SetTrigger("Hide");
            yield return new WaitForSeconds(1);
        }
        // One extra second after the last Hide before the quote appears; the quote then stays 8 s.
        yield return new WaitForSeconds(1);
        TxtQuote.GetComponent<Animator>().SetTrigger("Show");
        yield return new WaitForSeconds(8);
        TxtQuote.GetComponent<Animator>().SetTrigger("Hide");
        yield return new WaitForSeconds(1);
        // The intro is over, so the TxtDialog collider goes off before the first scene starts.
        TxtDialog.GetComponent<BoxCollider>().enabled = false;
        // Day one runs as a new coroutine; this one ends right after the call.
        StartCoroutine(ShowDay1Scene1());
    }

    /// <summary>
    /// Cuts the intro short. StopAllCoroutines halts every coroutine on this component, the quote
    /// object is hidden in case it was already showing, and day one starts at once.
    /// </summary>
    public void SkipStartDialog() {
        StopAllCoroutines();
        TxtQuote.gameObject.SetActive(false);
        StartCoroutine(ShowDay1Scene1());
    }

    /// <summary>
    /// First story scene: title card, fade from black, then the seven lines of row 0 in the
    /// dormitory. It ends by calling UiManager.Reminder and starts no follow-up coroutine.
    /// </summary>
    IEnumerator ShowDay1Scene1() {
        // The title card plays without music; Play brings it back once the black screen has faded.
        manager.GetComponent<GameManager>().AudioManager.MusicSrc.Pause();
        TxtDialog.text = "Day 1 - At Dormitory";
        TxtDialog.GetComponent<Animator>().SetTrigger("Show");
        yield return new WaitForSeconds(2);
        // A trigger stays set until the Animator consumes it, so clearing Show here keeps a
        // pending Show from firing again after Hide.
        TxtDialog.GetComponent<Animator>().ResetTrigger("Show");
        TxtDialog.GetComponent<Animator>().SetTrigger("Hide");
        yield return new WaitForSeconds(1);
        // FadeOut on BlackBox uncovers the scene; each fade is given one second before the next
        // step.
        manager.UiManager.BlackBox.SetTrigger("FadeOut");
        yield return new WaitForSeconds(1);
        manager.GetComponent<GameManager>().AudioManager.MusicSrc.Play();
        // The dialogue box is activated before Show, and its text object only after the one-second
        // Show.
        DialogBg.gameObject.SetActive(true);
        DialogBg.SetTrigger("Show");
        yield return new WaitForSeconds(1);
        TxtDialogText.gameObject.SetActive(true);
        chapter = 0;
        part = 0;
        isNextPart = false;
        // Row 0 has seven lines, so the last part index is 6. The bound has to stay within the row
        // or textStory indexing goes out of range.
        while(part <= 6) {
            string text = textStory[chapter][part];
            int i = 0;

            // Per-line reset: the box is emptied, buttons are disabled so that a click means skip
            // rather than advance, and a skip left over from an earlier line is cleared.
            TxtDialogText.text = string.Empty;
            manager.UiManager.IsBtnEnable = false;
            isSkip = false;

            // The alarm sound goes with the first line of the day.
            if (part == 0) {
                manager.GetComponent<GameManager>().AudioManager.PlaySound(manager.GetComponent<GameManager>().AudioManager.AlarmClip);
            }

            // Typewriter loop. It ends when every character has been appended or when ClickNext
            // sets isSkip; each pass waits before appending, so even the first character appears
            // after one delay.
            while (i != text.Length && !isSkip) {
                // Sentence ends get an extra 0.12 s wait. The comma test below is a separate if,
                // so the 0.02 s wait in its else also runs after this pause: a full stop costs
                // 0.14 s, a comma 0.07 s and any other character 0.02 s.
                if(text[i] == '.' || text[i] == '!' || text[i] == '?') {
                    yield return new WaitForSeconds(textSpeed + 0.1f);
                }
                if(text[i] == ',') {
                    yield return new WaitForSeconds(textSpeed + 0.05f);
                } else {
                    yield return new WaitForSeconds(textSpeed);
                }

                // Rich-text tags are appended whole so the Text never shows a half-written tag.
                // "<color=red>" is 11 characters, so text[i + 11] is the first coloured character:
                // '8' selects the time and 'M' the weekday block. The literal in tempText must
                // equal the row text exactly, because i jumps by its length.
                if(text[i] == '<' && text[i+11] == '8') {
                    string tempText = "<color=red>8 AM</color>";
                    TxtDialogText.text += tempText;
                    // Jumps past the whole block: "<color=red>8 AM</color>" is 23 characters, all
                    // added after one 0.02 s wait; the weekday block is 32.
                    i += tempText.Length;
                } else if (text[i] == '<' && text[i+11] == 'M') {
                    string tempText = "<color=red>Monday-Friday</color>";
                    TxtDialogText.text += tempText;
                    i += tempText.Length;
                } else {
                    TxtDialogText.text += text[i];
                    i++;
                }
                
            }

            // On a skip the full line, tags included, replaces the partial text, and the flag is
            // cleared for the next line.
            if (isSkip) {
                TxtDialogText.text = text;
                isSkip = false;
            }

            // From here ClickNext advances instead of skipping.
            manager.UiManager.IsBtnEnable = true;

            // Waits frame by frame for ClickNext, which has already incremented part when
            // isNextPart becomes true.
            while (!isNextPart) {
                yield return null;
            }
            // Cleared at once so the same click cannot also release the wait on the next line.
            isNextPart = false;
            // One more frame passes before the next line is set up.
            yield return null;
        }

        // Closes the dialogue: texts go at once, the box after its one-second Hide animation.
        TxtDialogName.gameObject.SetActive(false);
        TxtDialogText.gameObject.SetActive(false);
        DialogBg.SetTrigger("Hide");
        yield return new WaitForSeconds(1);
        DialogBg.gameObject.SetActive(false);

        // Buttons stay enabled and control passes to UiManager.Reminder; this method starts no
        // further story coroutine.
        manager.UiManager.IsBtnEnable = true;
        manager.UiManager.Reminder();
    }

    /// <summary>
    /// Day-one class. It is public and returns IEnumerator, so a caller has to pass it to
    /// StartCoroutine; calling it directly only builds the enumerator and runs nothing.
    /// </summary>
    public IEnumerator ShowDay1Scene2() {
        yield return null;

        // Waits a frame, then pauses the music for the title card.
        manager.GetComponent<GameManager>().AudioManager.MusicSrc.Pause();
        TxtDialog.text = "At Class";
        TxtDialog.GetComponent<Animator>().SetTrigger("Show");

        // The in-game clock is set to 8:00 while the title card is showing.
        manager.GetComponent<GameManager>().Hour = 8;
        manager.GetComponent<GameManager>().Minutes = 0;
        yield return new WaitForSeconds(2);
        TxtDialog.GetComponent<Animator>().SetTrigger("Hide");
        yield return new WaitForSeconds(1);
        manager.UiManager.BlackBox.SetTrigger("FadeOut");
        yield return new WaitForSeconds(1);
        manager.GetComponent<GameManager>().AudioManager.MusicSrc.Play();
        DialogBg.gameObject.SetActive(true);
        DialogBg.SetTrigger("Show");
        yield return new WaitForSeconds(1);
        TxtDialogText.gameObject.SetActive(true);
        chapter = 1;
        part = 0;
        isNextPart = false;
        // Parts 0 to 7 of row 1 play here; parts 8 to 10 belong to ShowDay1Scene3 after the choice
        // panel.
        while(part <= 7) {
            string text = textStory[chapter][part];
            int i = 0;

            TxtDialogText.text = string.Empty;
            manager.UiManager.IsBtnEnable = false;
            isSkip = false;

            // Speaker setup runs before typing. Part 0 brings in the teacher portrait and name; a
            // part with no branch keeps whatever speaker the previous part left.
            if(part == 0) {
                RightCharacterImg.gameObject.SetActive(true);
                RightCharacterImg.GetComponent<Image>().sprite = TeacherSprite;
                RightCharacterImg.SetTrigger("Show");
                TxtDialogName.gameObject.SetActive(true);
                TxtDialogName.text = "Teacher";
            } else if(part == 1) {
                RightCharacterImg.SetTrigger("Hide");
                TxtDialogName.text = "Student";
            } else if(part == 2) {
                // Part 2 sets the teacher sprite and name again; the name object is still active,
                // so its SetActive changes nothing.
                RightCharacterImg.GetComponent<Image>().sprite = TeacherSprite;
                RightCharacterImg.SetTrigger("Show");
                TxtDialogName.gameObject.SetActive(true);
                TxtDialogName.text = "Teacher";
            } else if(part == 7) {
                RightCharacterImg.SetTrigger("Hide");
                TxtDialogName.gameObject.SetActive(false);
            }

            // Plain typewriter: parts 0 to 7 of row 1 contain no tags, so characters are appended
            // one at a time.
            while (i != text.Length && !isSkip) {
                if (text[i] == '.' || text[i] == '!' || text[i] == '?') {
                    yield return new WaitForSeconds(textSpeed + 0.1f);
                }
                if (text[i] == ',') {
                    yield return new WaitForSeconds(textSpeed + 0.05f);
                } else {
                    yield return new WaitForSeconds(textSpeed);
                }

                TxtDialogText.text += text[i];
                i++;
            }

            if (isSkip) {
                TxtDialogText.text = text;
                isSkip = false;
            }

            manager.UiManager.IsBtnEnable = true;

            while (!isNextPart) {
                yield return null;
            }
            isNextPart = false;
            yield return null;
        }

        // The six-way panel appears with buttons enabled, so its handlers accept the click.
        RIASECButtonDay1.SetTrigger("Show");
        manager.UiManager.IsBtnEnable = true;
    }

    /// <summary>
    /// Day-one choice handlers. Each checks IsBtnEnable and clears it first, so a second click on
    /// the panel before the next coroutine starts does nothing; each raises one counter by one,
    /// hides the panel and continues with ShowDay1Scene3. This option raises SocialValue.
    /// </summary>
    public void ClickRIASECDay1Btn1() {
        if (manager.UiManager.IsBtnEnable) {

            manager.UiManager.IsBtnEnable = false;

            manager.GetComponent<GameManager>().SocialValue++;

            RIASECButtonDay1.SetTrigger("Hide");

            StartCoroutine(ShowDay1Scene3());
        }
    }

    /// <summary>
    /// Same flow as the first handler; this option raises EnterprisingValue.
    /// </summary>
    public void ClickRIASECDay1Btn2() {
        if (manager.UiManager.IsBtnEnable) {

            manager.UiManager.IsBtnEnable = false;

            manager.GetComponent<GameManager>().EnterprisingValue++;

            RIASECButtonDay1.SetTrigger("Hide");

            StartCoroutine(ShowDay1Scene3());
        }
    }

    /// <summary>
    /// Same flow; this option raises ArtisticValue.
    /// </summary>
    public void ClickRIASECDay1Btn3() {
        if (manager.UiManager.IsBtnEnable) {

            manager.UiManager.IsBtnEnable = false;

            manager.GetComponent<GameManager>().ArtisticValue++;

            RIASECButtonDay1.SetTrigger("Hide");

            StartCoroutine(ShowDay1Scene3());
        }
    }

    /// <summary>
    /// Same flow; this option raises ConventionalValue.
    /// </summary>
    public void ClickRIASECDay1Btn4() {
        if (manager.UiManager.IsBtnEnable) {

            manager.UiManager.IsBtnEnable = false;

            manager.GetComponent<GameManager>().ConventionalValue++;

            RIASECButtonDay1.SetTrigger("Hide");

            StartCoroutine(ShowDay1Scene3());
        }
    }

    /// <summary>
    /// Same flow; this option raises InvestigativeValue.
    /// </summary>
    public void ClickRIASECDay1Btn5() {
        if (manager.UiManager.IsBtnEnable) {

            manager.UiManager.IsBtnEnable = false;

            manager.GetComponent<GameManager>().InvestigativeValue++;

            RIASECButtonDay1.SetTrigger("Hide");

            StartCoroutine(ShowDay1Scene3());
        }
    }

    /// <summary>
    /// Same flow; this option raises RealisticValue.
    /// </summary>
    public void ClickRIASECDay1Btn6() {
        if (manager.UiManager.IsBtnEnable) {

            manager.UiManager.IsBtnEnable = false;

            manager.GetComponent<GameManager>().RealisticValue++;

            RIASECButtonDay1.SetTrigger("Hide");

            StartCoroutine(ShowDay1Scene3());
        }
    }

    /// <summary>
    /// Rest of the first class after the choice: parts 8 to 10 of row 1, then a fade to black and
    /// the after-school scene.
    /// </summary>
    IEnumerator ShowDay1Scene3() {
        // Waits one frame, so the panel's Hide trigger is set before anything else changes.
        yield return null;

        chapter = 1;
        // Starts at part 8, where ShowDay1Scene2 stopped; chapter is set again because the choice
        // handlers do not touch it.
        part = 8;
        isNextPart = false;
        while (part <= 10) {
            string text = textStory[chapter][part];
            int i = 0;

            TxtDialogText.text = string.Empty;
            manager.UiManager.IsBtnEnable = false;
            isSkip = false;

            if (part == 8) {
                // Turning the portrait off and on restarts its Animator from the default state
                // (with default Animator settings), clearing what the Hide at part 7 left before
                // Show is set.
                RightCharacterImg.gameObject.SetActive(false);
                RightCharacterImg.gameObject.SetActive(true);
                RightCharacterImg.GetComponent<Image>().sprite = TeacherSprite;
                RightCharacterImg.SetTrigger("Show");
                TxtDialogName.gameObject.SetActive(true);
                TxtDialogName.text = "Teacher";
            } 

            while (i != text.Length && !isSkip) {
                if (text[i] == '.' || text[i] == '!' || text[i] == '?') {
                    yield return new WaitForSeconds(textSpeed + 0.1f);
                }
                if (text[i] == ',') {
                    yield return new WaitForSeconds(textSpeed + 0.05f);
                } else {
                    yield return new WaitForSeconds(textSpeed);
                }

                // Part 8 holds two coloured phrases: text[i + 11] is '5' for "5 days ahead" and
                // 'c' for "career guidance". Both literals must stay identical to the row text.
                if (text[i] == '<' && text[i + 11] == '5') {
                    string tempText = "<color=red>5 days ahead</color>";
                    TxtDialogText.text += tempText;
                    i += tempText.Length;
                } else if (text[i] == '<' && text[i + 11] == 'c') {
                    string tempText = "<color=red>career guidance</color>";
                    TxtDialogText.text += tempText;
                    i += tempText.Length;
                } else {
                    TxtDialogText.text += text[i];
                    i++;
                }

            }

            if (isSkip) {
                TxtDialogText.text = text;
                isSkip = false;
            }

            manager.UiManager.IsBtnEnable = true;

            while (!isNextPart) {
                yield return null;
            }
            isNextPart = false;
            yield return null;
        }

        // Portrait, name, text and box are hidden together; after the one-second animations the
        // portrait is deactivated and the screen fades to black.
        RightCharacterImg.SetTrigger("Hide");
        TxtDialogName.gameObject.SetActive(false);
        TxtDialogText.gameObject.SetActive(false);
        DialogBg.SetTrigger("Hide");
        yield return new WaitForSeconds(1);
        RightCharacterImg.gameObject.SetActive(false);
        // FadeIn on BlackBox covers the scene; the after-school setup then runs unseen.
        manager.UiManager.BlackBox.SetTrigger("FadeIn");
        yield return new WaitForSeconds(1);

        // The after-school scene starts while the screen is black.
        StartCoroutine(ShowDay1Scene4());
    }

    /// <summary>
    /// After-school scene of day one, also reached from ShowDay2Scene2. While the title card shows,
    /// classmates are hidden and placed again for unfinished side stories, the clock jumps to 15:00
    /// and the player returns to UiManager.TempPlayerPosition; then the one line of row 2 plays and
    /// free play resumes.
    /// </summary>
    IEnumerator ShowDay1Scene4() {
        manager.GetComponent<GameManager>().AudioManager.MusicSrc.Pause();
        TxtDialog.text = "After School";
        TxtDialog.GetComponent<Animator>().SetTrigger("Show");
        yield return new WaitForSeconds(2);

        // Every classmate and the teacher are hidden first, so only the actors placed below
        // appear.
        for (int i = 0; i < Friend.Length; i++) {
            Friend[i].SetActive(false);
        }
        Teacher.SetActive(false);

        // DoneSideStory[0] still 0: Friend[0] is placed at x 0.518, z -0.526 facing 73.6148
        // degrees around y, and collider and arrow slot 0 are switched on. ChangeCharacterPosition
        // reactivates the model the loop above hid.
        if (manager.GetComponent<GameManager>().DoneSideStory[0] == 0) {
            ChangeCharacterPosition(Friend[0], 0.518f, -0.526f, true);
            ChangeCharacterRotation(Friend[0], 73.6148f);
            FriendCollider[0].gameObject.SetActive(true);
            FriendArrow[0].gameObject.SetActive(true);
        }

        // DoneSideStory[1] still 0: Friend[1] and Friend[2] are placed side by side and share
        // collider and arrow slot 1.
        if (manager.GetComponent<GameManager>().DoneSideStory[1] == 0) {
            ChangeCharacterPosition(Friend[1], -0.459f, -0.468f, true);
            ChangeCharacterRotation(Friend[1], 73.6148f);
            ChangeCharacterPosition(Friend[2], -0.673f, -0.489f, true);
            ChangeCharacterRotation(Friend[2], 122.7505f);
            FriendCollider[1].gameObject.SetActive(true);
            FriendArrow[1].gameObject.SetActive(true);
        }

        // Clock and player position change behind the title card, before the FadeOut reveals the
        // scene.
        manager.GetComponent<GameManager>().Hour = 15;
        manager.GetComponent<GameManager>().Minutes = 0;
        // The player is put back at the position stored in UiManager.TempPlayerPosition.
        manager.CurrPlayer.transform.localPosition = manager.UiManager.TempPlayerPosition;

        TxtDialog.GetComponent<Animator>().SetTrigger("Hide");
        yield return new WaitForSeconds(1);
        manager.UiManager.BlackBox.SetTrigger("FadeOut");
        yield return new WaitForSeconds(1);
        manager.GetComponent<GameManager>().AudioManager.MusicSrc.Play();
        // Both callers only set Hide on the dialogue box without deactivating it, so Show is set
        // here without activating the GameObject again.
        DialogBg.SetTrigger("Show");
        yield return new WaitForSeconds(1);
        TxtDialogText.gameObject.SetActive(true);
        chapter = 2;
        part = 0;
        isNextPart = false;
        // Row 2 has one line, so the loop runs once with part 0.
        while (part <= 0) {
            string text = textStory[chapter][part];
            int i = 0;

            TxtDialogText.text = string.Empty;
            manager.UiManager.IsBtnEnable = false;
            isSkip = false;

            while (i != text.Length && !isSkip) {
                if (text[i] == '.' || text[i] == '!' || text[i] == '?') {
                    yield return new WaitForSeconds(textSpeed + 0.1f);
                }
                if (text[i] == ',') {
                    yield return new WaitForSeconds(textSpeed + 0.05f);
                } else {
                    yield return new WaitForSeconds(textSpeed);
                }

                TxtDialogText.text += text[i];
                i++;
            }

            if (isSkip) {
                TxtDialogText.text = text;
                isSkip = false;
            }

            manager.UiManager.IsBtnEnable = true;

            while (!isNextPart) {
                yield return null;
            }
            isNextPart = false;
            yield return null;
        }
        // The box hides and is deactivated after its animation, clearing the screen for free play.
        TxtDialogText.gameObject.SetActive(false);
        DialogBg.SetTrigger("Hide");
        yield return new WaitForSeconds(1);
        DialogBg.gameObject.SetActive(false);

        // Hands the game back to free play: Status becomes "InGameMode", buttons stay enabled and
        // StoryScene is set to 1.
        manager.GetComponent<GameManager>().Status = "InGameMode";
        manager.UiManager.IsBtnEnable = true;
        manager.GetComponent<GameManager>().StoryScene = 1;
    }

    /// <summary>
    /// Day-two morning in the dormitory: title card, the two lines of row 3, then the day-two
    /// choice panel.
    /// </summary>
    public IEnumerator ShowDay2Scene1() {
        yield return null;

        manager.GetComponent<GameManager>().AudioManager.MusicSrc.Pause();
        TxtDialog.text = "Day 2 - At Dormitory";
        TxtDialog.GetComponent<Animator>().SetTrigger("Show");

        yield return new WaitForSeconds(2);
        TxtDialog.GetComponent<Animator>().SetTrigger("Hide");
        yield return new WaitForSeconds(1);
        manager.UiManager.BlackBox.SetTrigger("FadeOut");
        yield return new WaitForSeconds(1);
        // Music returns after the fade, as in every title-card sequence.
        manager.GetComponent<GameManager>().AudioManager.MusicSrc.Play();
        DialogBg.gameObject.SetActive(true);
        DialogBg.SetTrigger("Show");
        yield return new WaitForSeconds(1);
        TxtDialogText.gameObject.SetActive(true);
        // Row 3 has two lines, parts 0 and 1; the second is the question the panel answers.
        chapter = 3;
        part = 0;
        isNextPart = false;
        while (part <= 1) {
            string text = textStory[chapter][part];
            int i = 0;

            TxtDialogText.text = string.Empty;
            manager.UiManager.IsBtnEnable = false;
            isSkip = false;

            while (i != text.Length && !isSkip) {
                if (text[i] == '.' || text[i] == '!' || text[i] == '?') {
                    yield return new WaitForSeconds(textSpeed + 0.1f);
                }
                if (text[i] == ',') {
                    yield return new WaitForSeconds(textSpeed + 0.05f);
                } else {
                    yield return new WaitForSeconds(textSpeed);
                }

                TxtDialogText.text += text[i];
                i++;
            }

            if (isSkip) {
                TxtDialogText.text = text;
                isSkip = false;
            }

            manager.UiManager.IsBtnEnable = true;

            while (!isNextPart) {
                yield return null;
            }
            isNextPart = false;
            yield return null;
        }

        // The panel follows the question with buttons enabled.
        RIASECButtonDay2.SetTrigger("Show");
        manager.UiManager.IsBtnEnable = true;
    }

    /// <summary>
    /// Day-two handlers share the gate of the day-one ones but all lead to ChangeSceneDay2, and the
    /// button order maps to counters differently: this first option raises RealisticValue.
    /// </summary>
    public void ClickRIASECDay2Btn1() {
        if (manager.UiManager.IsBtnEnable) {

            manager.UiManager.IsBtnEnable = false;

            manager.GetComponent<GameManager>().RealisticValue++;

            RIASECButtonDay2.SetTrigger("Hide");

            StartCoroutine(ChangeSceneDay2());
        }
    }

    /// <summary>
    /// Second option: ArtisticValue, then the move to class.
    /// </summary>
    public void ClickRIASECDay2Btn2() {
        if (manager.UiManager.IsBtnEnable) {

            manager.UiManager.IsBtnEnable = false;

            manager.GetComponent<GameManager>().ArtisticValue++;

            RIASECButtonDay2.SetTrigger("Hide");

            StartCoroutine(ChangeSceneDay2());
        }
    }

    /// <summary>
    /// Third option: EnterprisingValue.
    /// </summary>
    public void ClickRIASECDay2Btn3() {
        if (manager.UiManager.IsBtnEnable) {

            manager.UiManager.IsBtnEnable = false;

            manager.GetComponent<GameManager>().EnterprisingValue++;

            RIASECButtonDay2.SetTrigger("Hide");

            StartCoroutine(ChangeSceneDay2());
        }
    }

    /// <summary>
    /// Fourth option: InvestigativeValue.
    /// </summary>
    public void ClickRIASECDay2Btn4() {
        if (manager.UiManager.IsBtnEnable) {

            manager.UiManager.IsBtnEnable = false;

            manager.GetComponent<GameManager>().InvestigativeValue++;

            RIASECButtonDay2.SetTrigger("Hide");

            StartCoroutine(ChangeSceneDay2());
        }
    }

    /// <summary>
    /// Fifth option: SocialValue.
    /// </summary>
    public void ClickRIASECDay2Btn5() {
        if (manager.UiManager.IsBtnEnable) {

            manager.UiManager.IsBtnEnable = false;

            manager.GetComponent<GameManager>().SocialValue++;

            RIASECButtonDay2.SetTrigger("Hide");

            StartCoroutine(ChangeSceneDay2());
        }
    }

    /// <summary>
    /// Sixth option: ConventionalValue.
    /// </summary>
    public void ClickRIASECDay2Btn6() {
        if (manager.UiManager.IsBtnEnable) {

            manager.UiManager.IsBtnEnable = false;

            manager.GetComponent<GameManager>().ConventionalValue++;

            RIASECButtonDay2.SetTrigger("Hide");

            StartCoroutine(ChangeSceneDay2());
        }
    }

    /// <summary>
    /// Moves from the dormitory to class: hides the box, fades to black, then loads the Classroom
    /// scene additively.
    /// </summary>
    IEnumerator ChangeSceneDay2() {
        TxtDialogText.gameObject.SetActive(false);
        DialogBg.SetTrigger("Hide");
        yield return new WaitForSeconds(1);
        DialogBg.gameObject.SetActive(false);
        manager.UiManager.BlackBox.SetTrigger("FadeIn");
        yield return new WaitForSeconds(1);

        // The current EventSystem is deactivated before the additive load. GameObject.Find returns
        // only active objects, so an active object named EventSystem has to exist at this moment.
        GameObject.Find("EventSystem").SetActive(false);
        // Additive mode keeps the current scene loaded; the coroutine ends without waiting for the
        // returned AsyncOperation.
        SceneManager.LoadSceneAsync("Classroom", LoadSceneMode.Additive);
    }

    /// <summary>
    /// Day-two class: title card, clock to 8:00, the nine lines of row 4, then a fade into the
    /// after-school scene of day one.
    /// </summary>
    public IEnumerator ShowDay2Scene2() {
        yield return null;

        manager.GetComponent<GameManager>().AudioManager.MusicSrc.Pause();
        TxtDialog.text = "At Classroom";
        TxtDialog.GetComponent<Animator>().SetTrigger("Show");

        // The clock is set behind the title card, as in the other class scenes.
        manager.GetComponent<GameManager>().Hour = 8;
        manager.GetComponent<GameManager>().Minutes = 0;

        yield return new WaitForSeconds(2);
        TxtDialog.GetComponent<Animator>().SetTrigger("Hide");
        yield return new WaitForSeconds(1);
        manager.UiManager.BlackBox.SetTrigger("FadeOut");
        yield return new WaitForSeconds(1);
        manager.GetComponent<GameManager>().AudioManager.MusicSrc.Play();
        DialogBg.gameObject.SetActive(true);
        DialogBg.SetTrigger("Show");
        yield return new WaitForSeconds(1);
        TxtDialogText.gameObject.SetActive(true);
        chapter = 4;
        part = 0;
        isNextPart = false;
        while (part <= 8) {
            string text = textStory[chapter][part];
            int i = 0;

            TxtDialogText.text = string.Empty;
            manager.UiManager.IsBtnEnable = false;
            isSkip = false;


            // The teacher speaks parts 0 to 6, steps out for the narrated part 7 and returns for
            // the closing line at part 8.
            if (part == 0) {
                RightCharacterImg.gameObject.SetActive(true);
                RightCharacterImg.GetComponent<Image>().sprite = TeacherSprite;
                RightCharacterImg.SetTrigger("Show");
                TxtDialogName.gameObject.SetActive(true);
                TxtDialogName.text = "Teacher";
            } else if (part == 7) {
                RightCharacterImg.SetTrigger("Hide");
                TxtDialogName.gameObject.SetActive(false);
            } else if (part == 8) {
                RightCharacterImg.gameObject.SetActive(true);
                RightCharacterImg.GetComponent<Image>().sprite = TeacherSprite;
                RightCharacterImg.SetTrigger("Show");
                TxtDialogName.gameObject.SetActive(true);
                TxtDialogName.text = "Teacher";
            }

            while (i != text.Length && !isSkip) {
                if (text[i] == '.' || text[i] == '!' || text[i] == '?') {
                    yield return new WaitForSeconds(textSpeed + 0.1f);
                }
                if (text[i] == ',') {
                    yield return new WaitForSeconds(textSpeed + 0.05f);
                } else {
                    yield return new WaitForSeconds(textSpeed);
                }

                TxtDialogText.text += text[i];
                i++;
            }

            if (isSkip) {
                TxtDialogText.text = text;
                isSkip = false;
            }

            manager.UiManager.IsBtnEnable = true;

            while (!isNextPart) {
                yield return null;
            }
            isNextPart = false;
            yield return null;
        }

        // Text, name, box and portrait hide together; the portrait is deactivated after the
        // animations.
        TxtDialogText.gameObject.SetActive(false);
        TxtDialogName.gameObject.SetActive(false);
        DialogBg.SetTrigger("Hide");
        RightCharacterImg.SetTrigger("Hide");
        yield return new WaitForSeconds(1);
        RightCharacterImg.gameObject.SetActive(false);
        manager.UiManager.BlackBox.SetTrigger("FadeIn");
        yield return new WaitForSeconds(1);
        // Continues with ShowDay1Scene4, which plays the row 2 line for this afternoon.
        StartCoroutine(ShowDay1Scene4());
    }

    /// <summary>
    /// After-school scene with the same actor placement, clock and player reset and row 2 line as
    /// ShowDay1Scene4. At the end it sets StoryScene before the dialogue box hides instead of
    /// after.
    /// </summary>
    IEnumerator ShowDay2Scene3() {
        manager.GetComponent<GameManager>().AudioManager.MusicSrc.Pause();
        TxtDialog.text = "After School";
        TxtDialog.GetComponent<Animator>().SetTrigger("Show");
        yield return new WaitForSeconds(2);

        for (int i = 0; i < Friend.Length; i++) {
            Friend[i].SetActive(false);
        }
        Teacher.SetActive(false);

        if (manager.GetComponent<GameManager>().DoneSideStory[0] == 0) {
            ChangeCharacterPosition(Friend[0], 0.518f, -0.526f, true);
            ChangeCharacterRotation(Friend[0], 73.6148f);
            FriendCollider[0].gameObject.SetActive(true);
            FriendArrow[0].gameObject.SetActive(true);
        }

        if (manager.GetComponent<GameManager>().DoneSideStory[1] == 0) {
            ChangeCharacterPosition(Friend[1], -0.459f, -0.468f, true);
            ChangeCharacterRotation(Friend[1], 73.6148f);
            ChangeCharacterPosition(Friend[2], -0.673f, -0.489f, true);
            ChangeCharacterRotation(Friend[2], 122.7505f);
            FriendCollider[1].gameObject.SetActive(true);
            FriendArrow[1].gameObject.SetActive(true);
        }

        // 15:00 and the stored player position, set behind the title card.
        manager.GetComponent<GameManager>().Hour = 15;
        manager.GetComponent<GameManager>().Minutes = 0;
        // Player back at the stored position before the scene is revealed.
        manager.CurrPlayer.transform.localPosition = manager.UiManager.TempPlayerPosition;

        TxtDialog.GetComponent<Animator>().SetTrigger("Hide");
        yield return new WaitForSeconds(1);
        manager.UiManager.BlackBox.SetTrigger("FadeOut");
        yield return new WaitForSeconds(1);
        manager.GetComponent<GameManager>().AudioManager.MusicSrc.Play();
        DialogBg.SetTrigger("Show");
        yield return new WaitForSeconds(1);
        TxtDialogText.gameObject.SetActive(true);
        chapter = 2;
        part = 0;
        isNextPart = false;
        while (part <= 0) {
            string text = textStory[chapter][part];
            int i = 0;

            TxtDialogText.text = string.Empty;
            manager.UiManager.IsBtnEnable = false;
            isSkip = false;

            while (i != text.Length && !isSkip) {
                if (text[i] == '.' || text[i] == '!' || text[i] == '?') {
                    yield return new WaitForSeconds(textSpeed + 0.1f);
                }
                if (text[i] == ',') {
                    yield return new WaitForSeconds(textSpeed + 0.05f);
                } else {
                    yield return new WaitForSeconds(textSpeed);
                }

                TxtDialogText.text += text[i];
                i++;
            }

            if (isSkip) {
                TxtDialogText.text = text;
                isSkip = false;
            }

            manager.UiManager.IsBtnEnable = true;

            while (!isNextPart) {
                yield return null;
            }
            isNextPart = false;
            yield return null;
        }
        TxtDialogText.gameObject.SetActive(false);
        // StoryScene is set before the Hide animation; Status changes only once the box is gone.
        manager.GetComponent<GameManager>().StoryScene = 1;
        DialogBg.SetTrigger("Hide");
        yield return new WaitForSeconds(1);
        DialogBg.gameObject.SetActive(false);

        manager.GetComponent<GameManager>().Status = "InGameMode";
        manager.UiManager.IsBtnEnable = true;
    }

    /// <summary>
    /// Starts day three by going straight to the Classroom scene, with no fade played here.
    /// </summary>
    public void ShowDay3PreStory() {
        GameObject.Find("EventSystem").SetActive(false);
        SceneManager.LoadSceneAsync("Classroom", LoadSceneMode.Additive);
    }

    /// <summary>
    /// Day-three maths class: title card, clock to 8:00, the four lines of row 6 ending with the
    /// quiz question, then the answer panel.
    /// </summary>
    public IEnumerator ShowDay3Scene1() {
        yield return null;

        manager.GetComponent<GameManager>().AudioManager.MusicSrc.Pause();
        // Day three opens in the classroom rather than the dormitory.
        TxtDialog.text = "Day 3 - At Classroom";
        TxtDialog.GetComponent<Animator>().SetTrigger("Show");

        manager.GetComponent<GameManager>().Hour = 8;
        manager.GetComponent<GameManager>().Minutes = 0;

        yield return new WaitForSeconds(2);
        TxtDialog.GetComponent<Animator>().SetTrigger("Hide");
        yield return new WaitForSeconds(1);
        manager.UiManager.BlackBox.SetTrigger("FadeOut");
        yield return new WaitForSeconds(1);
        manager.GetComponent<GameManager>().AudioManager.MusicSrc.Play();
        DialogBg.gameObject.SetActive(true);
        DialogBg.SetTrigger("Show");
        yield return new WaitForSeconds(1);
        TxtDialogText.gameObject.SetActive(true);
        // Row 6 has four lines, parts 0 to 3.
        chapter = 6;
        part = 0;
        isNextPart = false;
        while (part <= 3) {
            string text = textStory[chapter][part];
            int i = 0;

            TxtDialogText.text = string.Empty;
            manager.UiManager.IsBtnEnable = false;
            isSkip = false;

            // The teacher speaks parts 0 and 1; parts 2 and 3 are narration and the quiz question.
            if (part == 0) {
                RightCharacterImg.gameObject.SetActive(true);
                RightCharacterImg.GetComponent<Image>().sprite = TeacherSprite;
                RightCharacterImg.SetTrigger("Show");
                TxtDialogName.gameObject.SetActive(true);
                TxtDialogName.text = "Teacher";
            } else if (part == 2) {
                RightCharacterImg.SetTrigger("Hide");
                TxtDialogName.gameObject.SetActive(false);
            }

            while (i != text.Length && !isSkip) {
                if (text[i] == '.' || text[i] == '!' || text[i] == '?') {
                    yield return new WaitForSeconds(textSpeed + 0.1f);
                }
                if (text[i] == ',') {
                    yield return new WaitForSeconds(textSpeed + 0.05f);
                } else {
                    yield return new WaitForSeconds(textSpeed);
                }

                TxtDialogText.text += text[i];
                i++;
            }

            if (isSkip) {
                TxtDialogText.text = text;
                isSkip = false;
            }

            manager.UiManager.IsBtnEnable = true;

            while (!isNextPart) {
                yield return null;
            }
            isNextPart = false;
            yield return null;
        }

        // Two answers are offered; one handler raises every counter, the other none.
        RIASECButtonDay3.SetTrigger("Show");
        manager.UiManager.IsBtnEnable = true;
    }

    /// <summary>
    /// Answer judged right: all six counters rise by one. Since they move together, the comparison
    /// in ShowDay5Scene5 picks the same type either way; only the following text differs.
    /// </summary>
    public void ClickRIASECDay3BtnRight() {
        if (manager.UiManager.IsBtnEnable) {

            manager.UiManager.IsBtnEnable = false;

            manager.GetComponent<GameManager>().RealisticValue++;
            manager.GetComponent<GameManager>().InvestigativeValue++;
            manager.GetComponent<GameManager>().ArtisticValue++;
            manager.GetComponent<GameManager>().SocialValue++;
            manager.GetComponent<GameManager>().EnterprisingValue++;
            manager.GetComponent<GameManager>().ConventionalValue++;

            RIASECButtonDay3.SetTrigger("Hide");

            StartCoroutine(ShowDay3Scene2_1());
        }
    }

    /// <summary>
    /// The other answer changes no counter and plays row 8 instead of row 7.
    /// </summary>
    public void ClickRIASECDay3BtnWrong() {
        if (manager.UiManager.IsBtnEnable) {

            manager.UiManager.IsBtnEnable = false;

            RIASECButtonDay3.SetTrigger("Hide");

            StartCoroutine(ShowDay3Scene2_2());
        }
    }

    /// <summary>
    /// One-line outcome from row 7. The dialogue box is still up from ShowDay3Scene1, so it
    /// continues without a fade.
    /// </summary>
    public IEnumerator ShowDay3Scene2_1() {
        chapter = 7;
        part = 0;
        isNextPart = false;
        while (part <= 0) {
            string text = textStory[chapter][part];
            int i = 0;

            TxtDialogText.text = string.Empty;
            manager.UiManager.IsBtnEnable = false;
            isSkip = false;

            while (i != text.Length && !isSkip) {
                if (text[i] == '.' || text[i] == '!' || text[i] == '?') {
                    yield return new WaitForSeconds(textSpeed + 0.1f);
                }
                if (text[i] == ',') {
                    yield return new WaitForSeconds(textSpeed + 0.05f);
                } else {
                    yield return new WaitForSeconds(textSpeed);
                }

                TxtDialogText.text += text[i];
                i++;
            }

            if (isSkip) {
                TxtDialogText.text = text;
                isSkip = false;
            }

            manager.UiManager.IsBtnEnable = true;

            while (!isNextPart) {
                yield return null;
            }
            isNextPart = false;
            yield return null;
        }

        // Both outcomes join at ShowDay3Scene3.
        StartCoroutine(ShowDay3Scene3());
    }

    /// <summary>
    /// One-line outcome from row 8, then the same join.
    /// </summary>
    public IEnumerator ShowDay3Scene2_2() {
        chapter = 8;
        part = 0;
        isNextPart = false;
        while (part <= 0) {
            string text = textStory[chapter][part];
            int i = 0;

            TxtDialogText.text = string.Empty;
            manager.UiManager.IsBtnEnable = false;
            isSkip = false;

            while (i != text.Length && !isSkip) {
                if (text[i] == '.' || text[i] == '!' || text[i] == '?') {
                    yield return new WaitForSeconds(textSpeed + 0.1f);
                }
                if (text[i] == ',') {
                    yield return new WaitForSeconds(textSpeed + 0.05f);
                } else {
                    yield return new WaitForSeconds(textSpeed);
                }

                TxtDialogText.text += text[i];
                i++;
            }

            if (isSkip) {
                TxtDialogText.text = text;
                isSkip = false;
            }

            manager.UiManager.IsBtnEnable = true;

            while (!isNextPart) {
                yield return null;
            }
            isNextPart = false;
            yield return null;
        }

        StartCoroutine(ShowDay3Scene3());
    }

    /// <summary>
    /// End of the quiz: the six lines of row 9 with the teacher and Milia, then a fade and
    /// ShowDay3Scene4.
    /// </summary>
    IEnumerator ShowDay3Scene3() {
        // Waits one frame before setting the cursor.
        yield return null;
        chapter = 9;
        part = 0;
        isNextPart = false;
        while (part <= 5) {
            string text = textStory[chapter][part];
            int i = 0;

            TxtDialogText.text = string.Empty;
            manager.UiManager.IsBtnEnable = false;
            isSkip = false;


            // Part 0 is the teacher calling time.
            if (part == 0) {
                RightCharacterImg.gameObject.SetActive(true);
                RightCharacterImg.GetComponent<Image>().sprite = TeacherSprite;
                RightCharacterImg.SetTrigger("Show");
                TxtDialogName.gameObject.SetActive(true);
                TxtDialogName.text = "Teacher";
            } else if(part == 1) {
                // Part 1 is Milia: her portrait enters on the left while the teacher's slot on the
                // right receives HoldIn.
                LeftCharacterImg.gameObject.SetActive(true);
                LeftCharacterImg.GetComponent<Image>().sprite = MiliaSprite;
                LeftCharacterImg.SetTrigger("Show");
                RightCharacterImg.SetTrigger("HoldIn");
                TxtDialogName.gameObject.SetActive(true);
                TxtDialogName.text = "Milia";
            } else if(part == 2) {
                // Part 2 is narration: Milia's portrait hides and the name box goes away.
                LeftCharacterImg.SetTrigger("Hide");
                TxtDialogName.gameObject.SetActive(false);
            } else if(part == 3) {
                // Part 3 brings the teacher back with HoldOut; part 4 is also his, and part 5 is
                // narration after his portrait hides.
                RightCharacterImg.gameObject.SetActive(true);
                RightCharacterImg.GetComponent<Image>().sprite = TeacherSprite;
                RightCharacterImg.SetTrigger("HoldOut");
                TxtDialogName.gameObject.SetActive(true);
                TxtDialogName.text = "Teacher";
            } else if(part == 5) {
                RightCharacterImg.SetTrigger("Hide");
                TxtDialogName.gameObject.SetActive(false);
            }

            while (i != text.Length && !isSkip) {
                if (text[i] == '.' || text[i] == '!' || text[i] == '?') {
                    yield return new WaitForSeconds(textSpeed + 0.1f);
                }
                if (text[i] == ',') {
                    yield return new WaitForSeconds(textSpeed + 0.05f);
                } else {
                    yield return new WaitForSeconds(textSpeed);
                }

                TxtDialogText.text += text[i];
                i++;
            }

            if (isSkip) {
                TxtDialogText.text = text;
                isSkip = false;
            }

            manager.UiManager.IsBtnEnable = true;

            while (!isNextPart) {
                yield return null;
            }
            isNextPart = false;
            yield return null;
        }
        // Name and text go first, the box hides, and both portraits are deactivated after its
        // one-second animation.
        TxtDialogName.gameObject.SetActive(false);
        TxtDialogText.gameObject.SetActive(false);
        DialogBg.SetTrigger("Hide");
        yield return new WaitForSeconds(1);
        RightCharacterImg.gameObject.SetActive(false);
        LeftCharacterImg.gameObject.SetActive(false);
        manager.UiManager.BlackBox.SetTrigger("FadeIn");
        yield return new WaitForSeconds(1);

        // The after-school scene starts under the black screen.
        StartCoroutine(ShowDay3Scene4());
    }

    /// <summary>
    /// Day-three after school: same placement and reset as ShowDay1Scene4, with the single line of
    /// row 10.
    /// </summary>
    IEnumerator ShowDay3Scene4() {
        yield return null;
        manager.GetComponent<GameManager>().AudioManager.MusicSrc.Pause();
        TxtDialog.text = "After School";
        TxtDialog.GetComponent<Animator>().SetTrigger("Show");
        yield return new WaitForSeconds(2);

        for (int i = 0; i < Friend.Length; i++) {
            Friend[i].SetActive(false);
        }
        Teacher.SetActive(false);

        // Same side-story placement rules: slot 0 for Friend[0], slot 1 for Friend[1] and
        // Friend[2].
        if (manager.GetComponent<GameManager>().DoneSideStory[0] == 0) {
            ChangeCharacterPosition(Friend[0], 0.518f, -0.526f, true);
            ChangeCharacterRotation(Friend[0], 73.6148f);
            FriendCollider[0].gameObject.SetActive(true);
            FriendArrow[0].gameObject.SetActive(true);
        }

        if (manager.GetComponent<GameManager>().DoneSideStory[1] == 0) {
            ChangeCharacterPosition(Friend[1], -0.459f, -0.468f, true);
            ChangeCharacterRotation(Friend[1], 73.6148f);
            ChangeCharacterPosition(Friend[2], -0.673f, -0.489f, true);
            ChangeCharacterRotation(Friend[2], 122.7505f);
            FriendCollider[1].gameObject.SetActive(true);
            FriendArrow[1].gameObject.SetActive(true);
        }

        manager.GetComponent<GameManager>().Hour = 15;
        manager.GetComponent<GameManager>().Minutes = 0;
        manager.CurrPlayer.transform.localPosition = manager.UiManager.TempPlayerPosition;

        TxtDialog.GetComponent<Animator>().SetTrigger("Hide");
        yield return new WaitForSeconds(1);
        manager.UiManager.BlackBox.SetTrigger("FadeOut");
        yield return new WaitForSeconds(1);
        manager.GetComponent<GameManager>().AudioManager.MusicSrc.Play();
        DialogBg.SetTrigger("Show");
        yield return new WaitForSeconds(1);
        TxtDialogText.gameObject.SetActive(true);
        // Row 10 is the day-three free-time line.
        chapter = 10;
        part = 0;
        isNextPart = false;
        while (part <= 0) {
            string text = textStory[chapter][part];
            int i = 0;

            TxtDialogText.text = string.Empty;
            manager.UiManager.IsBtnEnable = false;
            isSkip = false;

            while (i != text.Length && !isSkip) {
                if (text[i] == '.' || text[i] == '!' || text[i] == '?') {
                    yield return new WaitForSeconds(textSpeed + 0.1f);
                }
                if (text[i] == ',') {
                    yield return new WaitForSeconds(textSpeed + 0.05f);
                } else {
                    yield return new WaitForSeconds(textSpeed);
                }

                TxtDialogText.text += text[i];
                i++;
            }

            if (isSkip) {
                TxtDialogText.text = text;
                isSkip = false;
            }

            manager.UiManager.IsBtnEnable = true;

            while (!isNextPart) {
                yield return null;
            }
            isNextPart = false;
            yield return null;
        }

        TxtDialogText.gameObject.SetActive(false);
        DialogBg.SetTrigger("Hide");
        yield return new WaitForSeconds(1);
        DialogBg.gameObject.SetActive(false);

        // Free play resumes with StoryScene 1, as at the end of the other after-school scenes.
        manager.GetComponent<GameManager>().Status = "InGameMode";
        manager.UiManager.IsBtnEnable = true;
        manager.GetComponent<GameManager>().StoryScene = 1;
    }

    /// <summary>
    /// Day-four morning: the four lines of row 11, including the teacher's remembered words, then
    /// straight to the Classroom scene.
    /// </summary>
    public IEnumerator ShowDay4Scene1() {
        yield return null;
        manager.GetComponent<GameManager>().AudioManager.MusicSrc.Pause();
        // Title card for the dormitory morning.
        TxtDialog.text = "Day 4 - At Dormitory";
        TxtDialog.GetComponent<Animator>().SetTrigger("Show");

        yield return new WaitForSeconds(2);
        TxtDialog.GetComponent<Animator>().SetTrigger("Hide");
        yield return new WaitForSeconds(1);
        manager.UiManager.BlackBox.SetTrigger("FadeOut");
        yield return new WaitForSeconds(1);
        manager.GetComponent<GameManager>().AudioManager.MusicSrc.Play();
        DialogBg.gameObject.SetActive(true);
        DialogBg.SetTrigger("Show");
        yield return new WaitForSeconds(1);
        TxtDialogText.gameObject.SetActive(true);
        chapter = 11;
        part = 0;
        isNextPart = false;
        while (part <= 3) {
            string text = textStory[chapter][part];
            int i = 0;

            TxtDialogText.text = string.Empty;
            manager.UiManager.IsBtnEnable = false;
            isSkip = false;

            // Part 1 quotes the teacher, so his portrait appears at part 1 only and hides again at
            // part 2.
            if(part == 1) {
                RightCharacterImg.gameObject.SetActive(true);
                RightCharacterImg.GetComponent<Image>().sprite = TeacherSprite;
                // The portrait is tinted to half brightness for the quoted line. The tint lives on
                // the shared Image, so it has to be set back to white before any later scene uses
                // the right slot.
                RightCharacterImg.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1);
                RightCharacterImg.SetTrigger("Show");
                TxtDialogName.gameObject.SetActive(true);
                TxtDialogName.text = "Teacher";
            } else if(part == 2) {
                RightCharacterImg.SetTrigger("Hide");
                TxtDialogName.gameObject.SetActive(false);
            }

            while (i != text.Length && !isSkip) {
                if (text[i] == '.' || text[i] == '!' || text[i] == '?') {
                    yield return new WaitForSeconds(textSpeed + 0.1f);
                }
                if (text[i] == ',') {
                    yield return new WaitForSeconds(textSpeed + 0.05f);
                } else {
                    yield return new WaitForSeconds(textSpeed);
                }

                // Part 0 carries the coloured "career guidance" phrase, found through the 'c' at
                // text[i + 11].
                if (text[i] == '<' && text[i + 11] == 'c') {
                    string tempText = "<color=red>career guidance</color>";
                    TxtDialogText.text += tempText;
                    i += tempText.Length;
                } else {
                    TxtDialogText.text += text[i];
                    i++;
                }
            }

            if (isSkip) {
                TxtDialogText.text = text;
                isSkip = false;
            }

            manager.UiManager.IsBtnEnable = true;

            while (!isNextPart) {
                yield return null;
            }
            isNextPart = false;
            yield return null;
        }
        // Restores the normal white tint.
        RightCharacterImg.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        TxtDialogName.gameObject.SetActive(false);
        TxtDialogText.gameObject.SetActive(false);
        DialogBg.SetTrigger("Hide");
        yield return new WaitForSeconds(1);
        RightCharacterImg.gameObject.SetActive(false);
        DialogBg.gameObject.SetActive(false);

        // Buttons stay disabled through the fade and the scene load.
        manager.UiManager.IsBtnEnable = false;
        manager.UiManager.BlackBox.SetTrigger("FadeIn");
        yield return new WaitForSeconds(1);

        // Same hand-off as ChangeSceneDay2: EventSystem off, Classroom loaded additively.
        GameObject.Find("EventSystem").SetActive(false);
        SceneManager.LoadSceneAsync("Classroom", LoadSceneMode.Additive);
    }

    /// <summary>
    /// Day-four class: the seven lines of row 12 ending with the question about what to do, then
    /// the six-way panel.
    /// </summary>
    public IEnumerator ShowDay4Scene2() {
        yield return null;

        manager.GetComponent<GameManager>().AudioManager.MusicSrc.Pause();
        TxtDialog.text = "At Classroom";
        TxtDialog.GetComponent<Animator>().SetTrigger("Show");

        // Clock to 8:00 behind the title card.
        manager.GetComponent<GameManager>().Hour = 8;
        manager.GetComponent<GameManager>().Minutes = 0;
        yield return new WaitForSeconds(2);
        TxtDialog.GetComponent<Animator>().SetTrigger("Hide");
        yield return new WaitForSeconds(1);
        manager.UiManager.BlackBox.SetTrigger("FadeOut");
        yield return new WaitForSeconds(1);
        manager.GetComponent<GameManager>().AudioManager.MusicSrc.Play();
        DialogBg.gameObject.SetActive(true);
        DialogBg.SetTrigger("Show");
        yield return new WaitForSeconds(1);
        TxtDialogText.gameObject.SetActive(true);
        // Row 12 has seven lines, parts 0 to 6.
        chapter = 12;
        part = 0;
        isNextPart = false;
        while (part <= 6) {
            string text = textStory[chapter][part];
            int i = 0;

            TxtDialogText.text = string.Empty;
            manager.UiManager.IsBtnEnable = false;
            isSkip = false;

            // The teacher speaks parts 0 to 5; part 6 is the player's question, so he leaves
            // before it.
            if (part == 0) {
                RightCharacterImg.gameObject.SetActive(true);
                RightCharacterImg.GetComponent<Image>().sprite = TeacherSprite;
                RightCharacterImg.SetTrigger("Show");
                TxtDialogName.gameObject.SetActive(true);
                TxtDialogName.text = "Teacher";
            } else if(part == 6) {
                RightCharacterImg.SetTrigger("Hide");
                TxtDialogName.gameObject.SetActive(false);
            }

            while (i != text.Length && !isSkip) {
                if (text[i] == '.' || text[i] == '!' || text[i] == '?') {
                    yield return new WaitForSeconds(textSpeed + 0.1f);
                }
                if (text[i] == ',') {
                    yield return new WaitForSeconds(textSpeed + 0.05f);
                } else {
                    yield return new WaitForSeconds(textSpeed);
                }

                TxtDialogText.text += text[i];
                i++;
            }

            if (isSkip) {
                TxtDialogText.text = text;
                isSkip = false;
            }

            manager.UiManager.IsBtnEnable = true;

            while (!isNextPart) {
                yield return null;
            }
            isNextPart = false;
            yield return null;
        }
        // The right portrait, hidden by trigger at part 6, is deactivated before the panel
        // appears.
        RightCharacterImg.gameObject.SetActive(false);
        manager.UiManager.IsBtnEnable = true;
        RIASECButtonDay4.SetTrigger("Show");
    }

    /// <summary>
    /// Day-four handlers each raise one counter and play their own outcome row: this one raises
    /// ArtisticValue and plays row 13.
    /// </summary>
    public void ClickRIASECDay4Btn1() {
        if (manager.UiManager.IsBtnEnable) {

            manager.UiManager.IsBtnEnable = false;

            manager.GetComponent<GameManager>().ArtisticValue++;

            RIASECButtonDay4.SetTrigger("Hide");

            StartCoroutine(ShowDay4Scene3_1());
        }
    }

    /// <summary>
    /// RealisticValue and row 14, the only outcome in which the teacher appears.
    /// </summary>
    public void ClickRIASECDay4Btn2() {
        if (manager.UiManager.IsBtnEnable) {

            manager.UiManager.IsBtnEnable = false;

            manager.GetComponent<GameManager>().RealisticValue++;

            RIASECButtonDay4.SetTrigger("Hide");

            StartCoroutine(ShowDay4Scene3_2());
        }
    }

    /// <summary>
    /// ConventionalValue and row 15.
    /// </summary>
    public void ClickRIASECDay4Btn3() {
        if (manager.UiManager.IsBtnEnable) {

            manager.UiManager.IsBtnEnable = false;

            manager.GetComponent<GameManager>().ConventionalValue++;

            RIASECButtonDay4.SetTrigger("Hide");

            StartCoroutine(ShowDay4Scene3_3());
        }
    }

    /// <summary>
    /// SocialValue and row 16.
    /// </summary>
    public void ClickRIASECDay4Btn4() {
        if (manager.UiManager.IsBtnEnable) {

            manager.UiManager.IsBtnEnable = false;

            manager.GetComponent<GameManager>().SocialValue++;

            RIASECButtonDay4.SetTrigger("Hide");

            StartCoroutine(ShowDay4Scene3_4());
        }
    }

    /// <summary>
    /// InvestigativeValue and row 17.
    /// </summary>
    public void ClickRIASECDay4Btn5() {
        if (manager.UiManager.IsBtnEnable) {

            manager.UiManager.IsBtnEnable = false;

            manager.GetComponent<GameManager>().InvestigativeValue++;

            RIASECButtonDay4.SetTrigger("Hide");

            StartCoroutine(ShowDay4Scene3_5());
        }
    }

    /// <summary>
    /// EnterprisingValue and row 18.
    /// </summary>
    public void ClickRIASECDay4Btn6() {
        if (manager.UiManager.IsBtnEnable) {

            manager.UiManager.IsBtnEnable = false;

            manager.GetComponent<GameManager>().EnterprisingValue++;

            RIASECButtonDay4.SetTrigger("Hide");

            StartCoroutine(ShowDay4Scene3_6());
        }
    }

    /// <summary>
    /// Outcome rows 13 to 18 play one to three lines each and then join at ShowDay4Scene4; this one
    /// plays the single line of row 13.
    /// </summary>
    public IEnumerator ShowDay4Scene3_1() {
        chapter = 13;
        part = 0;
        isNextPart = false;
        while (part <= 0) {
            string text = textStory[chapter][part];
            int i = 0;

            TxtDialogText.text = string.Empty;
            manager.UiManager.IsBtnEnable = false;
            isSkip = false;

            while (i != text.Length && !isSkip) {
                if (text[i] == '.' || text[i] == '!' || text[i] == '?') {
                    yield return new WaitForSeconds(textSpeed + 0.1f);
                }
                if (text[i] == ',') {
                    yield return new WaitForSeconds(textSpeed + 0.05f);
                } else {
                    yield return new WaitForSeconds(textSpeed);
                }

                TxtDialogText.text += text[i];
                i++;
            }

            if (isSkip) {
                TxtDialogText.text = text;
                isSkip = false;
            }

            manager.UiManager.IsBtnEnable = true;

            while (!isNextPart) {
                yield return null;
            }
            isNextPart = false;
            yield return null;
        }

        StartCoroutine(ShowDay4Scene4());
    }

    /// <summary>
    /// Row 14 has three lines: narration, the teacher's question, then narration again.
    /// </summary>
    public IEnumerator ShowDay4Scene3_2() {
        chapter = 14;
        part = 0;
        isNextPart = false;
        while (part <= 2) {
            string text = textStory[chapter][part];
            int i = 0;

            TxtDialogText.text = string.Empty;
            manager.UiManager.IsBtnEnable = false;
            isSkip = false;

            // The right portrait was deactivated before the panel, so it is activated again before
            // Show.
            if (part == 1) {
                RightCharacterImg.gameObject.SetActive(true);
                RightCharacterImg.GetComponent<Image>().sprite = TeacherSprite;
                RightCharacterImg.SetTrigger("Show");
                TxtDialogName.gameObject.SetActive(true);
                TxtDialogName.text = "Teacher";
            } else if (part == 2) {
                RightCharacterImg.SetTrigger("Hide");
                TxtDialogName.gameObject.SetActive(false);
            }

            while (i != text.Length && !isSkip) {
                if (text[i] == '.' || text[i] == '!' || text[i] == '?') {
                    yield return new WaitForSeconds(textSpeed + 0.1f);
                }
                if (text[i] == ',') {
                    yield return new WaitForSeconds(textSpeed + 0.05f);
                } else {
                    yield return new WaitForSeconds(textSpeed);
                }

                TxtDialogText.text += text[i];
                i++;
            }

            if (isSkip) {
                TxtDialogText.text = text;
                isSkip = false;
            }

            manager.UiManager.IsBtnEnable = true;

            while (!isNextPart) {
                yield return null;
            }
            isNextPart = false;
            yield return null;
        }

        StartCoroutine(ShowDay4Scene4());
    }

    /// <summary>
    /// Row 15, one line.
    /// </summary>
    public IEnumerator ShowDay4Scene3_3() {
        chapter = 15;
        part = 0;
        isNextPart = false;
        while (part <= 0) {
            string text = textStory[chapter][part];
            int i = 0;

            TxtDialogText.text = string.Empty;
            manager.UiManager.IsBtnEnable = false;
            isSkip = false;

            while (i != text.Length && !isSkip) {
                if (text[i] == '.' || text[i] == '!' || text[i] == '?') {
                    yield return new WaitForSeconds(textSpeed + 0.1f);
                }
                if (text[i] == ',') {
                    yield return new WaitForSeconds(textSpeed + 0.05f);
                } else {
                    yield return new WaitForSeconds(textSpeed);
                }

                TxtDialogText.text += text[i];
                i++;
            }

            if (isSkip) {
                TxtDialogText.text = text;
                isSkip = false;
            }

            manager.UiManager.IsBtnEnable = true;

            while (!isNextPart) {
                yield return null;
            }
            isNextPart = false;
            yield return null;
        }

        StartCoroutine(ShowDay4Scene4());
    }

    /// <summary>
    /// Row 16, two narrated lines.
    /// </summary>
    public IEnumerator ShowDay4Scene3_4() {
        chapter = 16;
        part = 0;
        isNextPart = false;
        while (part <= 1) {
            string text = textStory[chapter][part];
            int i = 0;

            TxtDialogText.text = string.Empty;
            manager.UiManager.IsBtnEnable = false;
            isSkip = false;

            while (i != text.Length && !isSkip) {
                if (text[i] == '.' || text[i] == '!' || text[i] == '?') {
                    yield return new WaitForSeconds(textSpeed + 0.1f);
                }
                if (text[i] == ',') {
                    yield return new WaitForSeconds(textSpeed + 0.05f);
                } else {
                    yield return new WaitForSeconds(textSpeed);
                }

                TxtDialogText.text += text[i];
                i++;
            }

            if (isSkip) {
                TxtDialogText.text = text;
                isSkip = false;
            }

            manager.UiManager.IsBtnEnable = true;

            while (!isNextPart) {
                yield return null;
            }
            isNextPart = false;
            yield return null;
        }

        StartCoroutine(ShowDay4Scene4());
    }

    /// <summary>
    /// Row 17, one line.
    /// </summary>
    public IEnumerator ShowDay4Scene3_5() {
        chapter = 17;
        part = 0;
        isNextPart = false;
        while (part <= 0) {
            string text = textStory[chapter][part];
            int i = 0;

            TxtDialogText.text = string.Empty;
            manager.UiManager.IsBtnEnable = false;
            isSkip = false;

            while (i != text.Length && !isSkip) {
                if (text[i] == '.' || text[i] == '!' || text[i] == '?') {
                    yield return new WaitForSeconds(textSpeed + 0.1f);
                }
                if (text[i] == ',') {
                    yield return new WaitForSeconds(textSpeed + 0.05f);
                } else {
                    yield return new WaitForSeconds(textSpeed);
                }

                TxtDialogText.text += text[i];
                i++;
            }

            if (isSkip) {
                TxtDialogText.text = text;
                isSkip = false;
            }

            manager.UiManager.IsBtnEnable = true;

            while (!isNextPart) {
                yield return null;
            }
            isNextPart = false;
            yield return null;
        }

        StartCoroutine(ShowDay4Scene4());
    }

    /// <summary>
    /// Row 18, two lines.
    /// </summary>
    public IEnumerator ShowDay4Scene3_6() {
        chapter = 18;
        part = 0;
        isNextPart = false;
        while (part <= 1) {
            string text = textStory[chapter][part];
            int i = 0;

            TxtDialogText.text = string.Empty;
            manager.UiManager.IsBtnEnable = false;
            isSkip = false;

            while (i != text.Length && !isSkip) {
                if (text[i] == '.' || text[i] == '!' || text[i] == '?') {
                    yield return new WaitForSeconds(textSpeed + 0.1f);
                }
                if (text[i] == ',') {
                    yield return new WaitForSeconds(textSpeed + 0.05f);
                } else {
                    yield return new WaitForSeconds(textSpeed);
                }

                TxtDialogText.text += text[i];
                i++;
            }

            if (isSkip) {
                TxtDialogText.text = text;
                isSkip = false;
            }

            manager.UiManager.IsBtnEnable = true;

            while (!isNextPart) {
                yield return null;
            }
            isNextPart = false;
            yield return null;
        }

        StartCoroutine(ShowDay4Scene4());
    }

    /// <summary>
    /// End of the day-four class: the teacher's single line from row 19, then a fade and the
    /// after-school scene.
    /// </summary>
    IEnumerator ShowDay4Scene4() {
        chapter = 19;
        part = 0;
        isNextPart = false;
        while (part <= 0) {
            string text = textStory[chapter][part];
            int i = 0;

            TxtDialogText.text = string.Empty;
            manager.UiManager.IsBtnEnable = false;
            isSkip = false;

            // Whichever outcome ran, the teacher portrait is set up fresh here.
            if (part == 0) {
                RightCharacterImg.gameObject.SetActive(true);
                RightCharacterImg.GetComponent<Image>().sprite = TeacherSprite;
                RightCharacterImg.SetTrigger("Show");
                TxtDialogName.gameObject.SetActive(true);
                TxtDialogName.text = "Teacher";
            }

            while (i != text.Length && !isSkip) {
                if (text[i] == '.' || text[i] == '!' || text[i] == '?') {
                    yield return new WaitForSeconds(textSpeed + 0.1f);
                }
                if (text[i] == ',') {
                    yield return new WaitForSeconds(textSpeed + 0.05f);
                } else {
                    yield return new WaitForSeconds(textSpeed);
                }

                TxtDialogText.text += text[i];
                i++;
            }

            if (isSkip) {
                TxtDialogText.text = text;
                isSkip = false;
            }

            manager.UiManager.IsBtnEnable = true;

            while (!isNextPart) {
                yield return null;
            }
            isNextPart = false;
            yield return null;
        }
        TxtDialogName.gameObject.SetActive(false);
        TxtDialogText.gameObject.SetActive(false);
        DialogBg.SetTrigger("Hide");
        RightCharacterImg.SetTrigger("Hide");
        yield return new WaitForSeconds(1);
        RightCharacterImg.gameObject.SetActive(false);
        LeftCharacterImg.gameObject.SetActive(false);
        manager.UiManager.BlackBox.SetTrigger("FadeIn");
        yield return new WaitForSeconds(1);

        // After-school starts under the black screen.
        StartCoroutine(ShowDay4Scene5());
    }

    /// <summary>
    /// Day-four after school with the row 20 line; same placement and reset as the other
    /// after-school scenes.
    /// </summary>
    IEnumerator ShowDay4Scene5() {
        yield return null;
        manager.GetComponent<GameManager>().AudioManager.MusicSrc.Pause();
        TxtDialog.text = "After School";
        TxtDialog.GetComponent<Animator>().SetTrigger("Show");
        yield return new WaitForSeconds(2);

        for (int i = 0; i < Friend.Length; i++) {
            Friend[i].SetActive(false);
        }
        Teacher.SetActive(false);

        if (manager.GetComponent<GameManager>().DoneSideStory[0] == 0) {
            ChangeCharacterPosition(Friend[0], 0.518f, -0.526f, true);
            ChangeCharacterRotation(Friend[0], 73.6148f);
            FriendCollider[0].gameObject.SetActive(true);
            FriendArrow[0].gameObject.SetActive(true);
        }

        if (manager.GetComponent<GameManager>().DoneSideStory[1] == 0) {
            ChangeCharacterPosition(Friend[1], -0.459f, -0.468f, true);
            ChangeCharacterRotation(Friend[1], 73.6148f);
            ChangeCharacterPosition(Friend[2], -0.673f, -0.489f, true);
            ChangeCharacterRotation(Friend[2], 122.7505f);
            FriendCollider[1].gameObject.SetActive(true);
            FriendArrow[1].gameObject.SetActive(true);
        }

        // Clock and player reset, as in the earlier after-school scenes.
        manager.GetComponent<GameManager>().Hour = 15;
        manager.GetComponent<GameManager>().Minutes = 0;
        manager.CurrPlayer.transform.localPosition = manager.UiManager.TempPlayerPosition;

        TxtDialog.GetComponent<Animator>().SetTrigger("Hide");
        yield return new WaitForSeconds(1);
        manager.UiManager.BlackBox.SetTrigger("FadeOut");
        yield return new WaitForSeconds(1);
        manager.GetComponent<GameManager>().AudioManager.MusicSrc.Play();
        DialogBg.SetTrigger("Show");
        yield return new WaitForSeconds(1);
        TxtDialogText.gameObject.SetActive(true);
        // Row 20 has one line.
        chapter = 20;
        part = 0;
        isNextPart = false;
        while (part <= 0) {
            string text = textStory[chapter][part];
            int i = 0;

            TxtDialogText.text = string.Empty;
            manager.UiManager.IsBtnEnable = false;
            isSkip = false;

            while (i != text.Length && !isSkip) {
                if (text[i] == '.' || text[i] == '!' || text[i] == '?') {
                    yield return new WaitForSeconds(textSpeed + 0.1f);
                }
                if (text[i] == ',') {
                    yield return new WaitForSeconds(textSpeed + 0.05f);
                } else {
                    yield return new WaitForSeconds(textSpeed);
                }

                TxtDialogText.text += text[i];
                i++;
            }

            if (isSkip) {
                TxtDialogText.text = text;
                isSkip = false;
            }

            manager.UiManager.IsBtnEnable = true;

            while (!isNextPart) {
                yield return null;
            }
            isNextPart = false;
            yield return null;
        }

        TxtDialogText.gameObject.SetActive(false);
        DialogBg.SetTrigger("Hide");
        yield return new WaitForSeconds(1);
        DialogBg.gameObject.SetActive(false);

        // Free play again with StoryScene 1.
        manager.GetComponent<GameManager>().Status = "InGameMode";
        manager.UiManager.IsBtnEnable = true;
        manager.GetComponent<GameManager>().StoryScene = 1;
    }

    /// <summary>
    /// Day-five morning: the single line of row 21 with the coloured "career guidance" phrase, then
    /// straight to the Classroom scene.
    /// </summary>
    public IEnumerator ShowDay5Scene1() {
        yield return null;

        manager.GetComponent<GameManager>().AudioManager.MusicSrc.Pause();
        TxtDialog.text = "Day 5 - At Dormitory";
        TxtDialog.GetComponent<Animator>().SetTrigger("Show");

        yield return new WaitForSeconds(2);
        TxtDialog.GetComponent<Animator>().SetTrigger("Hide");
        yield return new WaitForSeconds(1);
        manager.UiManager.BlackBox.SetTrigger("FadeOut");
        yield return new WaitForSeconds(1);
        manager.GetComponent<GameManager>().AudioManager.MusicSrc.Play();
        DialogBg.gameObject.SetActive(true);
        DialogBg.SetTrigger("Show");
        yield return new WaitForSeconds(1);
        TxtDialogText.gameObject.SetActive(true);
        // Row 21 has one line.
        chapter = 21;
        part = 0;
        isNextPart = false;
        while (part <= 0) {
            string text = textStory[chapter][part];
            int i = 0;

            TxtDialogText.text = string.Empty;
            manager.UiManager.IsBtnEnable = false;
            isSkip = false;

            while (i != text.Length && !isSkip) {
                if (text[i] == '.' || text[i] == '!' || text[i] == '?') {
                    yield return new WaitForSeconds(textSpeed + 0.1f);
                }
                if (text[i] == ',') {
                    yield return new WaitForSeconds(textSpeed + 0.05f);
                } else {
                    yield return new WaitForSeconds(textSpeed);
                }

                // The 'c' at text[i + 11] selects the "career guidance" block, as on day four.
                if (text[i] == '<' && text[i + 11] == 'c') {
                    string tempText = "<color=red>career guidance</color>";
                    TxtDialogText.text += tempText;
                    i += tempText.Length;
                } else {
                    TxtDialogText.text += text[i];
                    i++;
                }
            }

            if (isSkip) {
                TxtDialogText.text = text;
                isSkip = false;
            }

            manager.UiManager.IsBtnEnable = true;

            while (!isNextPart) {
                yield return null;
            }
            isNextPart = false;
            yield return null;
        }

        // Box hidden and deactivated before the fade to black.
        TxtDialogText.gameObject.SetActive(false);
        DialogBg.SetTrigger("Hide");
        yield return new WaitForSeconds(1);
        DialogBg.gameObject.SetActive(false);

        // Buttons stay disabled through the fade and load.
        manager.UiManager.IsBtnEnable = false;
        manager.UiManager.BlackBox.SetTrigger("FadeIn");
        yield return new WaitForSeconds(1);

        // Same EventSystem hand-off and additive Classroom load as the other mornings.
        GameObject.Find("EventSystem").SetActive(false);
        SceneManager.LoadSceneAsync("Classroom", LoadSceneMode.Additive);

    }

    /// <summary>
    /// Day-five class: the three teacher lines of row 22, then the guidance meeting in
    /// ShowDay5Scene3 with no fade between them.
    /// </summary>
    public IEnumerator ShowDay5Scene2() {
        yield return null;

        manager.GetComponent<GameManager>().AudioManager.MusicSrc.Pause();
        TxtDialog.text = "At Classroom";
        TxtDialog.GetComponent<Animator>().SetTrigger("Show");

        // Clock to 8:00 behind the title card.
        manager.GetComponent<GameManager>().Hour = 8;
        manager.GetComponent<GameManager>().Minutes = 0;

        yield return new WaitForSeconds(2);
        TxtDialog.GetComponent<Animator>().SetTrigger("Hide");
        yield return new WaitForSeconds(1);
        manager.UiManager.BlackBox.SetTrigger("FadeOut");
        yield return new WaitForSeconds(1);
        manager.GetComponent<GameManager>().AudioManager.MusicSrc.Play();
        DialogBg.gameObject.SetActive(true);
        DialogBg.SetTrigger("Show");
        yield return new WaitForSeconds(1);
        TxtDialogText.gameObject.SetActive(true);
        // Row 22 has three lines, parts 0 to 2.
        chapter = 22;
        part = 0;
        isNextPart = false;
        while(part <= 2) {
            string text = textStory[chapter][part];
            int i = 0;

            TxtDialogText.text = string.Empty;
            manager.UiManager.IsBtnEnable = false;
            isSkip = false;

            if(part == 0) {
                RightCharacterImg.gameObject.SetActive(true);
                RightCharacterImg.GetComponent<Image>().sprite = TeacherSprite;
                RightCharacterImg.SetTrigger("Show");
                TxtDialogName.gameObject.SetActive(true);
                TxtDialogName.text = "Teacher";
            }

            // This loop chains the comma test with else, so a full stop waits 0.12 s instead of
            // the 0.14 s of the other loops; a comma still waits 0.07 s.
            while (i != text.Length && !isSkip) {
                if (text[i] == '.' || text[i] == '!' || text[i] == '?') {
                    yield return new WaitForSeconds(textSpeed + 0.1f);
                } else if (text[i] == ',') {
                    yield return new WaitForSeconds(textSpeed + 0.05f);
                } else {
                    yield return new WaitForSeconds(textSpeed);
                }

                TxtDialogText.text += text[i];
                i++;
            }

            if (isSkip) {
                TxtDialogText.text = text;
                isSkip = false;
            }

            manager.UiManager.IsBtnEnable = true;

            while (!isNextPart) {
                yield return null;
            }
            isNextPart = false;
            yield return null;
        }

        // The teacher leaves and the name box goes away before the guidance scene.
        RightCharacterImg.SetTrigger("Hide");
        yield return new WaitForSeconds(1);
        RightCharacterImg.gameObject.SetActive(false);
        TxtDialogName.gameObject.SetActive(false);

        // Buttons are held off between the two scenes; the next loop enables them after its first
        // line.
        manager.UiManager.IsBtnEnable = false;

        StartCoroutine(ShowDay5Scene3());
    }

    /// <summary>
    /// Guidance introduction: the six lines of row 23. The teacher portrait returns at part 2, the
    /// line that Start wrote with the player name.
    /// </summary>
    public IEnumerator ShowDay5Scene3() {
        chapter = 23;
        part = 0;
        isNextPart = false;
        while (part <= 5) {
            string text = textStory[chapter][part];
            int i = 0;

            TxtDialogText.text = string.Empty;
            manager.UiManager.IsBtnEnable = false;
            isSkip = false;

            // Parts 0 and 1 are narration; the teacher speaks from part 2 on.
            if (part == 2) {
                RightCharacterImg.gameObject.SetActive(true);
                RightCharacterImg.GetComponent<Image>().sprite = TeacherSprite;
                RightCharacterImg.SetTrigger("Show");
                TxtDialogName.gameObject.SetActive(true);
                TxtDialogName.text = "Teacher";
            }

            while (i != text.Length && !isSkip) {
                if (text[i] == '.' || text[i] == '!' || text[i] == '?') {
                    yield return new WaitForSeconds(textSpeed + 0.1f);
                }
                if (text[i] == ',') {
                    yield return new WaitForSeconds(textSpeed + 0.05f);
                } else {
                    yield return new WaitForSeconds(textSpeed);
                }

                TxtDialogText.text += text[i];
                i++;
            }

            if (isSkip) {
                TxtDialogText.text = text;
                isSkip = false;
            }

            manager.UiManager.IsBtnEnable = true;

            while (!isNextPart) {
                yield return null;
            }
            isNextPart = false;
            yield return null;
        }
        // Teacher portrait hidden and deactivated, name box off.
        RightCharacterImg.SetTrigger("Hide");
        yield return new WaitForSeconds(1);
        RightCharacterImg.gameObject.SetActive(false);
        TxtDialogName.gameObject.SetActive(false);

        // chapter is left at 23, which ShowDay5Scene4 reads to know the questionnaire is starting.
        StartCoroutine(ShowDay5Scene4());
    }

    /// <summary>
    /// Asks one guidance question. Entered from ShowDay5Scene3 with chapter 23, it moves to 24, the
    /// first question; entered from the Yes or No handlers, chapter already names the next question
    /// and a one-second pause comes first.
    /// </summary>
    public IEnumerator ShowDay5Scene4() {
        if (chapter == 23) {
            chapter = 24;
        } else {
            yield return new WaitForSeconds(1);
        }
        // Only part is reset; chapter carries the question number.
        part = 0;
        isNextPart = false;
        // Each question row has one line. Unlike the other loops this one does not wait for
        // ClickNext: it increments part itself once the line is shown, which ends the loop, and
        // the Yes/No panel takes over.
        while(part <= 0) {
            string text = textStory[chapter][part];
            int i = 0;

            TxtDialogText.text = string.Empty;
            manager.UiManager.IsBtnEnable = false;
            isSkip = false;

            while (i != text.Length && !isSkip) {
                if (text[i] == '.' || text[i] == '!' || text[i] == '?') {
                    yield return new WaitForSeconds(textSpeed + 0.1f);
                }
                if (text[i] == ',') {
                    yield return new WaitForSeconds(textSpeed + 0.05f);
                } else {
                    yield return new WaitForSeconds(textSpeed);
                }

                TxtDialogText.text += text[i];
                i++;
            }

            if (isSkip) {
                TxtDialogText.text = text;
                isSkip = false;
            }

            // Buttons are enabled as soon as the question is fully shown, so the panel can be
            // answered without an extra click.
            manager.UiManager.IsBtnEnable = true;
            isNextPart = false;
            part++;
            yield return null;
        }

        manager.UiManager.IsBtnEnable = true;
        // The Yes/No panel appears after the question.
        RIASECButtonDay5.SetTrigger("Show");
    }

    /// <summary>
    /// Yes answer. The question row in chapter decides which counter rises; each of the six
    /// counters is tied to exactly two of the twelve rows, so the questionnaire adds 0 to 2 to any
    /// counter.
    /// </summary>
    public void ClickRIASECDay5BtnYes() {
        if (manager.UiManager.IsBtnEnable) {
            manager.UiManager.IsBtnEnable = false;
            RIASECButtonDay5.SetTrigger("Hide");

            // Row to counter: 24 and 33 Realistic, 25 and 30 Social, 26 and 34 Artistic, 27 and 32
            // Conventional, 28 and 35 Enterprising, 29 and 31 Investigative.
            switch (chapter) {
                case 24:
                    manager.GetComponent<GameManager>().RealisticValue += 1;
                    break;
                case 25:
                    manager.GetComponent<GameManager>().SocialValue += 1;
                    break;
                case 26:
                    manager.GetComponent<GameManager>().ArtisticValue += 1;
                    break;
                case 27:
                    manager.GetComponent<GameManager>().ConventionalValue += 1;
                    break;
                case 28:
                    manager.GetComponent<GameManager>().EnterprisingValue += 1;
                    break;
                case 29:
                    manager.GetComponent<GameManager>().InvestigativeValue += 1;
                    break;
                case 30:
                    manager.GetComponent<GameManager>().SocialValue += 1;
                    break;
                case 31:
                    manager.GetComponent<GameManager>().InvestigativeValue += 1;
                    break;
                case 32:
                    manager.GetComponent<GameManager>().ConventionalValue += 1;
                    break;
                case 33:
                    manager.GetComponent<GameManager>().RealisticValue += 1;
                    break;
                case 34:
                    manager.GetComponent<GameManager>().ArtisticValue += 1;
                    break;
                case 35:
                    manager.GetComponent<GameManager>().EnterprisingValue += 1;
                    break;
                // Any other chapter adds nothing.
                default:
                    break;
            }

            // Moves to the next question. After row 35 chapter becomes 36, the result row, and the
            // result scene runs instead of another question.
            chapter++;

            if (chapter == 36) {
                StartCoroutine(ShowDay5Scene5());
            } else {
                StartCoroutine(ShowDay5Scene4());
            }
        }
    }

    /// <summary>
    /// No answer: only the cursor moves, with the same end test as the Yes handler.
    /// </summary>
    public void ClickRIASECDay5BtnNo() {
        if (manager.UiManager.IsBtnEnable) {
            manager.UiManager.IsBtnEnable = false;
            RIASECButtonDay5.SetTrigger("Hide");

            chapter++;

            // 36 marks the end of the twelve questions.
            if (chapter == 36) {
                StartCoroutine(ShowDay5Scene5());
            } else {
                StartCoroutine(ShowDay5Scene4());
            }
        }
    }

    /// <summary>
    /// Picks the RIASEC type with the highest counter and its job, writes both into row 36, then
    /// plays the five result lines.
    /// </summary>
    public IEnumerator ShowDay5Scene5() {
        yield return new WaitForSeconds(1);
        // Running maximum in the fixed order Realistic, Investigative, Artistic, Social,
        // Enterprising, Conventional. Each test uses a strict <, so a tie keeps the earlier type:
        // with Realistic 3, Investigative 5, Artistic 5, Social 2, Enterprising 4 and Conventional
        // 5 the result is Investigative. If all six are equal, Realistic and its fire fighter job
        // remain.
        int tempValue = manager.GetComponent<GameManager>().RealisticValue;
        manager.GetComponent<GameManager>().HigherRIASEC = "Realistic";
        manager.GetComponent<GameManager>().JobRecommended = "Fire Fighter at Fire Station";
        // Replaces the current pick only when Investigative is strictly larger.
        if (tempValue < manager.GetComponent<GameManager>().InvestigativeValue) {
            tempValue = manager.GetComponent<GameManager>().InvestigativeValue;
            manager.GetComponent<GameManager>().HigherRIASEC = "Investigative";
            manager.GetComponent<GameManager>().JobRecommended = "Programmer at Game Studio";
        }
        // Artistic must beat the running maximum, not just equal it.
        if (tempValue < manager.GetComponent<GameManager>().ArtisticValue) {
            tempValue = manager.GetComponent<GameManager>().ArtisticValue;
            manager.GetComponent<GameManager>().HigherRIASEC = "Artistic";
            manager.GetComponent<GameManager>().JobRecommended = "Pianist at Music Studio";
        }
        // Social takes over only with a strictly higher count.
        if (tempValue < manager.GetComponent<GameManager>().SocialValue) {
            tempValue = manager.GetComponent<GameManager>().SocialValue;
            manager.GetComponent<GameManager>().HigherRIASEC = "Social";
            manager.GetComponent<GameManager>().JobRecommended = "Teacher in here";
        }
        // Enterprising, same strict test.
        if (tempValue < manager.GetComponent<GameManager>().EnterprisingValue) {
            tempValue = manager.GetComponent<GameManager>().EnterprisingValue;
            manager.GetComponent<GameManager>().HigherRIASEC = "Enterprising";
            manager.GetComponent<GameManager>().JobRecommended = "Enterpreneur at Book Store";
        }
        // Conventional is tested last, so it wins only with a count above every other type.
        if (tempValue < manager.GetComponent<GameManager>().ConventionalValue) {
            tempValue = manager.GetComponent<GameManager>().ConventionalValue;
            manager.GetComponent<GameManager>().HigherRIASEC = "Conventional";
            manager.GetComponent<GameManager>().JobRecommended = "Accountant at Office";
        }
        textStory[36][1] = "From what I see from your answer and based on your\npersonality, you are an <color=green>" + manager.GetComponent<GameManager>().HigherRIASEC + "</color> person,\nand the job that suit well for you are: <color=red>" + manager.GetComponent<GameManager>().JobRecommended + "</color>.";
        // Row 36 is played from its first line after the questionnaire.
        chapter = 36;
        part = 0;
        isNextPart = false;
        while (part <= 4) {
            string text = textStory[chapter][part];
            int i = 0;

            TxtDialogText.text = string.Empty;
            manager.UiManager.IsBtnEnable = false;
            isSkip = false;

            // Teacher portrait set up at the first result line.
            if(part == 0) {
                RightCharacterImg.gameObject.SetActive(true);
                RightCharacterImg.GetComponent<Image>().sprite = TeacherSprite;
                RightCharacterImg.SetTrigger("Show");
                TxtDialogName.gameObject.SetActive(true);
                TxtDialogName.text = "Teacher";
            }

            while (i != text.Length && !isSkip) {
                if (text[i] == '.' || text[i] == '!' || text[i] == '?') {
                    yield return new WaitForSeconds(textSpeed + 0.1f);
                }
                if (text[i] == ',') {
                    yield return new WaitForSeconds(textSpeed + 0.05f);
                } else {
                    yield return new WaitForSeconds(textSpeed);
                }

                // Tag handling for the result line: in "<color=green>" and "<color=red>" the
                // character at i + 7 is 'g' or 'r'. The appended block is rebuilt from the same
                // GameManager values used to write the row, so its length matches and i lands just
                // after "</color>"; for Investigative the green block is 13 + 13 + 8 = 34
                // characters.
                if (text[i] == '<' && text[i + 7] == 'g') {
                    string tempText = "<color=green>" + manager.GetComponent<GameManager>().HigherRIASEC + "</color>";
                    TxtDialogText.text += tempText;
                    i += tempText.Length;
                } else if (text[i] == '<' && text[i + 7] == 'r') {
                    string tempText = "<color=red>" + manager.GetComponent<GameManager>().JobRecommended + "</color>";
                    TxtDialogText.text += tempText;
                    i += tempText.Length;
                } else {
                    TxtDialogText.text += text[i];
                    i++;
                }

            }

            // A skip shows the whole line, tags included, at once.
            if (isSkip) {
                TxtDialogText.text = text;
                isSkip = false;
            }

            manager.UiManager.IsBtnEnable = true;

            while (!isNextPart) {
                yield return null;
            }
            isNextPart = false;
            yield return null;
        }
        // Teacher portrait hidden, then deactivated after one second, and the name box turned off.
        RightCharacterImg.SetTrigger("Hide");
        yield return new WaitForSeconds(1);
        RightCharacterImg.gameObject.SetActive(false);
        TxtDialogName.gameObject.SetActive(false);

        // Buttons disabled until the next line has typed.
        manager.UiManager.IsBtnEnable = false;

        StartCoroutine(ShowDay5Scene6());
    }

    /// <summary>
    /// The single line of row 37, then the screen fades to black for the friends' scene.
    /// </summary>
    public IEnumerator ShowDay5Scene6() {
        chapter = 37;
        part = 0;
        isNextPart = false;
        while (part <= 0) {
            string text = textStory[chapter][part];
            int i = 0;

            TxtDialogText.text = string.Empty;
            manager.UiManager.IsBtnEnable = false;
            isSkip = false;

            while (i != text.Length && !isSkip) {
                if (text[i] == '.' || text[i] == '!' || text[i] == '?') {
                    yield return new WaitForSeconds(textSpeed + 0.1f);
                }
                if (text[i] == ',') {
                    yield return new WaitForSeconds(textSpeed + 0.05f);
                } else {
                    yield return new WaitForSeconds(textSpeed);
                }

                TxtDialogText.text += text[i];
                i++;
            }

            if (isSkip) {
                TxtDialogText.text = text;
                isSkip = false;
            }

            manager.UiManager.IsBtnEnable = true;

            while (!isNextPart) {
                yield return null;
            }
            isNextPart = false;
            yield return null;
        }
        TxtDialogText.gameObject.SetActive(false);
        DialogBg.SetTrigger("Hide");
        yield return new WaitForSeconds(1);
        // FadeIn covers the scene while buttons are held off.
        manager.UiManager.BlackBox.SetTrigger("FadeIn");
        manager.UiManager.IsBtnEnable = false;
        yield return new WaitForSeconds(1);
        StartCoroutine(ShowDay5Scene7());
    }

    /// <summary>
    /// Last day-five scene: under the black screen six classmates and the player are posed in the
    /// classroom, the clock goes to 15:00, and the 18-line row 38 conversation plays.
    /// </summary>
    public IEnumerator ShowDay5Scene7() {
        yield return null;
        manager.GetComponent<GameManager>().AudioManager.MusicSrc.Pause();

        // Teacher hidden; the classmates are placed right after.
        Teacher.SetActive(false);
        // Fixed x and z positions and y rotations for Friend[0] to Friend[5];
        // ChangeCharacterPosition activates each one.
        ChangeCharacterPosition(Friend[0], 0.45f, -0.302f, true);
        ChangeCharacterPosition(Friend[1], -0.153f, -0.384f, true);
        ChangeCharacterPosition(Friend[2], -0.338f, -0.369f, true);
        ChangeCharacterPosition(Friend[3], 0.283f, -0.413f, true);
        ChangeCharacterPosition(Friend[4], -0.563f, -0.26f, true);
        ChangeCharacterPosition(Friend[5], -0.64f, -0.1f, true);
        ChangeCharacterRotation(Friend[0], 52.2887f);
        ChangeCharacterRotation(Friend[1], 90.6246f);
        ChangeCharacterRotation(Friend[2], 129.0679f);
        ChangeCharacterRotation(Friend[3], 81.3071f);
        ChangeCharacterRotation(Friend[4], 140.58f);
        ChangeCharacterRotation(Friend[5], 176f);
        // The player's current position is stored in UiManager.TempPlayerPosition before the move,
        // the same field the after-school scenes restore from.
        manager.UiManager.TempPlayerPosition = manager.CurrPlayer.transform.localPosition;
        // isActive false: the player object is moved and turned, but its active state is left
        // alone.
        ChangeCharacterPosition(manager.CurrPlayer, 0.053f, -0.402f, false);
        ChangeCharacterRotation(manager.CurrPlayer, 60.0288f);

        // Title card and clock are set before the fade reveals the posed scene.
        TxtDialog.text = "After School";
        TxtDialog.GetComponent<Animator>().SetTrigger("Show");

        manager.GetComponent<GameManager>().Hour = 15;
        manager.GetComponent<GameManager>().Minutes = 0;
        yield return new WaitForSeconds(2);
        TxtDialog.GetComponent<Animator>().SetTrigger("Hide");
        yield return new WaitForSeconds(1);
        manager.UiManager.BlackBox.SetTrigger("FadeOut");
        yield return new WaitForSeconds(1);
        manager.GetComponent<GameManager>().AudioManager.MusicSrc.Play();
        DialogBg.gameObject.SetActive(true);
        DialogBg.SetTrigger("Show");
        yield return new WaitForSeconds(1);
        TxtDialogText.gameObject.SetActive(true);
        chapter = 38;
        part = 0;
        isNextPart = false;
        // Row 38 has 18 lines, parts 0 to 17. Speakers change by swapping sprites on the two
        // slots; parts 16 and 17 have no branch and keep the state part 15 left.
        while (part <= 17) {
            string text = textStory[chapter][part];
            int i = 0;

            TxtDialogText.text = string.Empty;
            manager.UiManager.IsBtnEnable = false;
            isSkip = false;

            // Part 0: Max opens on the right.
            if (part == 0) {
                RightCharacterImg.gameObject.SetActive(true);
                RightCharacterImg.GetComponent<Image>().sprite = MaxSprite;
                RightCharacterImg.SetTrigger("Show");
                TxtDialogName.gameObject.SetActive(true);
                TxtDialogName.text = "Max";
            } else if(part == 1) {
                // Part 1: Milia enters on the left while Max's slot receives HoldIn.
                LeftCharacterImg.gameObject.SetActive(true);
                LeftCharacterImg.GetComponent<Image>().sprite = MiliaSprite;
                LeftCharacterImg.SetTrigger("Show");
                RightCharacterImg.SetTrigger("HoldIn");
                TxtDialogName.gameObject.SetActive(true);
                TxtDialogName.text = "Milia";
            } else if (part == 2) {
                // Part 2: Titania takes the right slot from Max by a sprite swap and Show, while
                // Milia's slot receives HoldIn.
                RightCharacterImg.GetComponent<Image>().sprite = TitaniaSprite;
                RightCharacterImg.SetTrigger("Show");
                LeftCharacterImg.SetTrigger("HoldIn");
                TxtDialogName.gameObject.SetActive(true);
                TxtDialogName.text = "Titania";
            } else if (part == 3) {
                // Parts 3 and 4 alternate Milia and Titania with Hold triggers only.
                LeftCharacterImg.SetTrigger("HoldOut");
                RightCharacterImg.SetTrigger("HoldIn");
                TxtDialogName.gameObject.SetActive(true);
                TxtDialogName.text = "Milia";
            } else if (part == 4) {
                RightCharacterImg.SetTrigger("HoldOut");
                LeftCharacterImg.SetTrigger("HoldIn");
                TxtDialogName.gameObject.SetActive(true);
                TxtDialogName.text = "Titania";
            } else if (part == 5) {
                // Part 5: Mark appears on the right and the left slot hides until Charles takes it
                // at part 6.
                RightCharacterImg.GetComponent<Image>().sprite = MarkSprite;
                RightCharacterImg.SetTrigger("Show");
                LeftCharacterImg.SetTrigger("Hide");
                TxtDialogName.gameObject.SetActive(true);
                TxtDialogName.text = "Mark";
            } else if (part == 6) {
                LeftCharacterImg.GetComponent<Image>().sprite = CharlesSprite;
                LeftCharacterImg.SetTrigger("Show");
                RightCharacterImg.SetTrigger("HoldIn");
                TxtDialogName.gameObject.SetActive(true);
                TxtDialogName.text = "Charles";
            } else if (part == 7) {
                // Part 7: Richard on the right, Charles's slot on HoldIn.
                RightCharacterImg.GetComponent<Image>().sprite = RichardSprite;
                RightCharacterImg.SetTrigger("Show");
                LeftCharacterImg.SetTrigger("HoldIn");
                TxtDialogName.gameObject.SetActive(true);
                TxtDialogName.text = "Richard";
            } else if (part == 8) {
                // Part 8: Max returns on the right and the left slot hides; from here only the
                // right slot is used.
                RightCharacterImg.GetComponent<Image>().sprite = MaxSprite;
                RightCharacterImg.SetTrigger("Show");
                LeftCharacterImg.SetTrigger("Hide");
                TxtDialogName.gameObject.SetActive(true);
                TxtDialogName.text = "Max";
            } else if (part == 9) {
                RightCharacterImg.GetComponent<Image>().sprite = CharlesSprite;
                RightCharacterImg.SetTrigger("Show");
                TxtDialogName.gameObject.SetActive(true);
                TxtDialogName.text = "Charles";
            } else if (part == 10) {
                RightCharacterImg.GetComponent<Image>().sprite = RichardSprite;
                RightCharacterImg.SetTrigger("Show");
                TxtDialogName.gameObject.SetActive(true);
                TxtDialogName.text = "Richard";
            } else if (part == 11) {
                RightCharacterImg.GetComponent<Image>().sprite = MarkSprite;
                RightCharacterImg.SetTrigger("Show");
                TxtDialogName.gameObject.SetActive(true);
                TxtDialogName.text = "Mark";
            } else if (part == 12) {
                RightCharacterImg.GetComponent<Image>().sprite = MiliaSprite;
                RightCharacterImg.SetTrigger("Show");
                TxtDialogName.gameObject.SetActive(true);
                TxtDialogName.text = "Milia";
            } else if (part == 13) {
                // Part 13 is narration: the portrait hides; Max returns at part 14 and leaves
                // again at part 15.
                RightCharacterImg.SetTrigger("Hide");
                TxtDialogName.gameObject.SetActive(false);
            } else if (part == 14) {
                RightCharacterImg.GetComponent<Image>().sprite = MaxSprite;
                RightCharacterImg.SetTrigger("Show");
                TxtDialogName.gameObject.SetActive(true);
                TxtDialogName.text = "Max";
            } else if (part == 15) {
                RightCharacterImg.SetTrigger("Hide");
                TxtDialogName.gameObject.SetActive(false);
            }

            while (i != text.Length && !isSkip) {
                if (text[i] == '.' || text[i] == '!' || text[i] == '?') {
                    yield return new WaitForSeconds(textSpeed + 0.1f);
                }
                if (text[i] == ',') {
                    yield return new WaitForSeconds(textSpeed + 0.05f);
                } else {
                    yield return new WaitForSeconds(textSpeed);
                }

                TxtDialogText.text += text[i];
                i++;
            }

            if (isSkip) {
                TxtDialogText.text = text;
                isSkip = false;
            }

            manager.UiManager.IsBtnEnable = true;

            while (!isNextPart) {
                yield return null;
            }
            isNextPart = false;
            yield return null;
        }
        // Text and name go first, the box hides, the screen fades, and only then are both
        // portraits deactivated.
        TxtDialogText.gameObject.SetActive(false);
        TxtDialogName.gameObject.SetActive(false);
        DialogBg.SetTrigger("Hide");
        yield return new WaitForSeconds(1);
        manager.UiManager.BlackBox.SetTrigger("FadeIn");
        manager.UiManager.IsBtnEnable = false;
        yield return new WaitForSeconds(1);
        RightCharacterImg.gameObject.SetActive(false);
        LeftCharacterImg.gameObject.SetActive(false);

        StartCoroutine(ShowDay5Scene8());
    }

    /// <summary>
    /// Ending: stops the music, shows the end lines, sets up the next phase of play and loads the
    /// Apartement scene.
    /// </summary>
    IEnumerator ShowDay5Scene8() {
        manager.GetComponent<GameManager>().AudioManager.MusicSrc.Stop();

        // Every line but the last goes on TxtDialog for 3 s in total; with four lines that is
        // three cards, 9 s.
        for (int i = 0; i < textEndStory.Length-1; i++) {
            TxtDialog.text = textEndStory[i];
            TxtDialog.GetComponent<Animator>().SetTrigger("Show");

            yield return new WaitForSeconds(2);
            TxtDialog.GetComponent<Animator>().SetTrigger("Hide");
            yield return new WaitForSeconds(1);
        }

        // The last line, the question about the job, appears on TxtQuote for 2 s.
        TxtQuote.text = textEndStory[textEndStory.Length-1];
        TxtQuote.GetComponent<Animator>().SetTrigger("Show");
        yield return new WaitForSeconds(2);
        TxtQuote.GetComponent<Animator>().SetTrigger("Hide");
        yield return new WaitForSeconds(1);
        yield return new WaitForSeconds(1);
        // State for the next phase: Money 250, clock 6:00, then GoTomorrow, then GameCondition
        // "Employee".
        manager.GetComponent<GameManager>().Money = 250;
        manager.GetComponent<GameManager>().Hour = 6;
        manager.GetComponent<GameManager>().Minutes = 0;
        manager.GetComponent<GameManager>().GoTomorrow();
        manager.GetComponent<GameManager>().GameCondition = "Employee";
        // Same unguarded EventSystem hand-off before loading Apartement additively.
        GameObject.Find("EventSystem").SetActive(false);
        SceneManager.LoadSceneAsync("Apartement", LoadSceneMode.Additive);
    }

    /// <summary>
    /// Entry point of Max's side story.
    /// </summary>
    public void PlayMaxStoryScene1() {
        StartCoroutine(ShowMaxStoryScene1());
    }

    /// <summary>
    /// The box is activated and shown from scratch, then the six lines at parts 0 to 5 and the
    /// first panel.
    /// </summary>
    IEnumerator ShowMaxStoryScene1() {
        DialogBg.gameObject.SetActive(true);
        DialogBg.SetTrigger("Show");
        yield return new WaitForSeconds(1);
        TxtDialogText.gameObject.SetActive(true);
        part = 0;
        isNextPart = false;
        // Parts 0 to 5 of Max's story.
        while (part <= 5) {
            string text = textMaxStory[part];
            int i = 0;

            TxtDialogText.text = string.Empty;
            manager.UiManager.IsBtnEnable = false;
            isSkip = false;

            // Max's portrait is set at part 0 only and stays for parts 1 to 5.
            if (part == 0) {
                RightCharacterImg.gameObject.SetActive(true);
                RightCharacterImg.GetComponent<Image>().sprite = MaxSprite;
                RightCharacterImg.SetTrigger("Show");
                TxtDialogName.gameObject.SetActive(true);
                TxtDialogName.text = "Max";
            } 

            while (i != text.Length && !isSkip) {
                if (text[i] == '.' || text[i] == '!' || text[i] == '?') {
                    yield return new WaitForSeconds(textSpeed + 0.1f);
                }
                if (text[i] == ',') {
                    yield return new WaitForSeconds(textSpeed + 0.05f);
                } else {
                    yield return new WaitForSeconds(textSpeed);
                }

                // Part 2 holds "<color=red>located next to our school</color>"; the 'l' at text[i
                // + 11] selects it.
                if (text[i] == '<' && text[i + 11] == 'l') {
                    string tempText = "<color=red>located next to our school</color>";
                    TxtDialogText.text += tempText;
                    i += tempText.Length;
                } else {
                    TxtDialogText.text += text[i];
                    i++;
                }

            }

            if (isSkip) {
                TxtDialogText.text = text;
                isSkip = false;
            }

            // Line shown in full; ClickNext now advances.
            manager.UiManager.IsBtnEnable = true;

            while (!isNextPart) {
                yield return null;
            }
            isNextPart = false;
            yield return null;
        }
        // First panel after part 5.
        MaxButtonScene1.SetTrigger("Show");
        manager.UiManager.IsBtnEnable = true;
    }

    /// <summary>
    /// Going along with Max raises RealisticValue and continues towards the shop.
    /// </summary>
    public void ClickMaxScene1Btn1() {
        if (manager.UiManager.IsBtnEnable) {
            manager.UiManager.IsBtnEnable = false;
            manager.GetComponent<GameManager>().RealisticValue++;
            MaxButtonScene1.SetTrigger("Hide");
            StartCoroutine(ShowMaxStoryScene2_1());
        }
    }

    /// <summary>
    /// Declining raises nothing and plays Max's farewell line.
    /// </summary>
    public void ClickMaxScene1Btn2() {
        if (manager.UiManager.IsBtnEnable) {
            manager.UiManager.IsBtnEnable = false;
            MaxButtonScene1.SetTrigger("Hide");
            StartCoroutine(ShowMaxStoryScene2_2());
        }
    }

    /// <summary>
    /// Part 6 as narration, then a fade to black and the shop scene.
    /// </summary>
    public IEnumerator ShowMaxStoryScene2_1() {
        TxtDialogText.gameObject.SetActive(true);
        part = 6;
        isNextPart = false;
        while (part <= 6) {
            string text = textMaxStory[part];
            int i = 0;

            TxtDialogText.text = string.Empty;
            manager.UiManager.IsBtnEnable = false;
            isSkip = false;

            // Max's portrait hides and the name goes away for the narrated line.
            if (part == 6) {
                RightCharacterImg.SetTrigger("Hide");
                TxtDialogName.gameObject.SetActive(false);
            }

            while (i != text.Length && !isSkip) {
                if (text[i] == '.' || text[i] == '!' || text[i] == '?') {
                    yield return new WaitForSeconds(textSpeed + 0.1f);
                }
                if (text[i] == ',') {
                    yield return new WaitForSeconds(textSpeed + 0.05f);
                } else {
                    yield return new WaitForSeconds(textSpeed);
                }

                TxtDialogText.text += text[i];
                i++;
            }

            if (isSkip) {
                TxtDialogText.text = text;
                isSkip = false;
            }

            manager.UiManager.IsBtnEnable = true;

            while (!isNextPart) {
                yield return null;
            }
            isNextPart = false;
            yield return null;
        }
        // Text, name, box and portrait hide; the portrait is deactivated after the animations.
        TxtDialogText.gameObject.SetActive(false);
        TxtDialogName.gameObject.SetActive(false);
        DialogBg.SetTrigger("Hide");
        RightCharacterImg.SetTrigger("Hide");
        yield return new WaitForSeconds(1);
        RightCharacterImg.gameObject.SetActive(false);

        manager.UiManager.BlackBox.SetTrigger("FadeIn");
        yield return new WaitForSeconds(1);
        // The shop scene starts under the black screen.
        StartCoroutine(ShowMaxStoryScene3());
    }

    /// <summary>
    /// Declined invitation: Max's line at part 22, then free play resumes. DoneSideStory is not
    /// changed, so the story stays open.
    /// </summary>
    public IEnumerator ShowMaxStoryScene2_2() {
        TxtDialogText.gameObject.SetActive(true);
        part = 22;
        isNextPart = false;
        while (part <= 22) {
            string text = textMaxStory[part];
            int i = 0;

            TxtDialogText.text = string.Empty;
            manager.UiManager.IsBtnEnable = false;
            isSkip = false;

            // The portrait is set up again, since this path follows the first panel directly.
            if (part == 22) {
                RightCharacterImg.gameObject.SetActive(true);
                RightCharacterImg.GetComponent<Image>().sprite = MaxSprite;
                RightCharacterImg.SetTrigger("Show");
                TxtDialogName.gameObject.SetActive(true);
                TxtDialogName.text = "Max";
            }

            while (i != text.Length && !isSkip) {
                if (text[i] == '.' || text[i] == '!' || text[i] == '?') {
                    yield return new WaitForSeconds(textSpeed + 0.1f);
                }
                if (text[i] == ',') {
                    yield return new WaitForSeconds(textSpeed + 0.05f);
                } else {
                    yield return new WaitForSeconds(textSpeed);
                }

                TxtDialogText.text += text[i];
                i++;
            }

            if (isSkip) {
                TxtDialogText.text = text;
                isSkip = false;
            }

            manager.UiManager.IsBtnEnable = true;

            while (!isNextPart) {
                yield return null;
            }
            isNextPart = false;
            yield return null;
        }
        // Name and text off; StoryScene is set to 1 before the box and portrait hide.
        TxtDialogName.gameObject.SetActive(false);
        TxtDialogText.gameObject.SetActive(false);
        manager.GetComponent<GameManager>().StoryScene = 1;
        DialogBg.SetTrigger("Hide");
        RightCharacterImg.SetTrigger("Hide");
        yield return new WaitForSeconds(1);
        RightCharacterImg.gameObject.SetActive(false);
        DialogBg.gameObject.SetActive(false);

        // Free play returns: Status "InGameMode", and both the UiManager flag and the
        // EnterButton's own IsBtnEnable are set back on.
        manager.GetComponent<GameManager>().Status = "InGameMode";
        manager.UiManager.EnterButton.GetComponent<EnterButtonScript>().IsBtnEnable = true;
        manager.UiManager.IsBtnEnable = true;
    }

    /// <summary>
    /// Shop scene: title card, ShopBg turned on behind the black screen, then parts 7 to 16 and the
    /// second panel.
    /// </summary>
    public IEnumerator ShowMaxStoryScene3() {
        yield return null;

        manager.GetComponent<GameManager>().AudioManager.MusicSrc.Pause();
        TxtDialog.text = "At Shop";
        TxtDialog.GetComponent<Animator>().SetTrigger("Show");
        yield return new WaitForSeconds(2);

        TxtDialog.GetComponent<Animator>().SetTrigger("Hide");
        yield return new WaitForSeconds(1);

        // ShopBg appears while the screen is still black.
        ShopBg.SetActive(true);

        manager.UiManager.BlackBox.SetTrigger("FadeOut");
        yield return new WaitForSeconds(1);

        manager.GetComponent<GameManager>().AudioManager.MusicSrc.Play();
        DialogBg.gameObject.SetActive(true);
        DialogBg.SetTrigger("Show");
        yield return new WaitForSeconds(1);
        TxtDialogText.gameObject.SetActive(true);
        part = 7;
        isNextPart = false;
        // Part 7 is narration; Max enters at part 8. Parts 14 and 16 have no branch and keep the
        // previous speaker: Milia for 14, Max for 16.
        while (part <= 16) {
            string text = textMaxStory[part];
            int i = 0;

            TxtDialogText.text = string.Empty;
            manager.UiManager.IsBtnEnable = false;
            isSkip = false;

            // Part 8: Max's portrait on the right.
            if (part == 8) {
                RightCharacterImg.gameObject.SetActive(true);
                RightCharacterImg.GetComponent<Image>().sprite = MaxSprite;
                RightCharacterImg.SetTrigger("Show");
                TxtDialogName.gameObject.SetActive(true);
                TxtDialogName.text = "Max";
            } else if(part == 9) {
                LeftCharacterImg.gameObject.SetActive(true);
                LeftCharacterImg.GetComponent<Image>().sprite = MiliaSprite;
                LeftCharacterImg.SetTrigger("Show");
                RightCharacterImg.SetTrigger("HoldIn");
                TxtDialogName.gameObject.SetActive(true);
                TxtDialogName.text = "Milia";
            } else if(part == 10) {
                // Parts 10 to 13 alternate Max and Milia; the listener's slot gets HoldIn and the
                // returning speaker's slot HoldOut.
                RightCharacterImg.SetTrigger("HoldOut");
                LeftCharacterImg.SetTrigger("HoldIn");
                TxtDialogName.gameObject.SetActive(true);
                TxtDialogName.text = "Max";
            } else if(part == 11) {
                LeftCharacterImg.SetTrigger("HoldOut");
                RightCharacterImg.SetTrigger("HoldIn");
                TxtDialogName.gameObject.SetActive(true);
                TxtDialogName.text = "Milia";
            } else if (part == 12) {
                RightCharacterImg.SetTrigger("HoldOut");
                LeftCharacterImg.SetTrigger("HoldIn");
                TxtDialogName.gameObject.SetActive(true);
                TxtDialogName.text = "Max";
            } else if (part == 13) {
                LeftCharacterImg.SetTrigger("HoldOut");
                RightCharacterImg.SetTrigger("HoldIn");
                TxtDialogName.gameObject.SetActive(true);
                TxtDialogName.text = "Milia";
            } else if (part == 15) {
                LeftCharacterImg.SetTrigger("Hide");
                RightCharacterImg.SetTrigger("HoldOut");
                TxtDialogName.gameObject.SetActive(true);
                TxtDialogName.text = "Max";
            }

            while (i != text.Length && !isSkip) {
                if (text[i] == '.' || text[i] == '!' || text[i] == '?') {
                    yield return new WaitForSeconds(textSpeed + 0.1f);
                }
                if (text[i] == ',') {
                    yield return new WaitForSeconds(textSpeed + 0.05f);
                } else {
                    yield return new WaitForSeconds(textSpeed);
                }

                TxtDialogText.text += text[i];
                i++;
            }

            if (isSkip) {
                TxtDialogText.text = text;
                isSkip = false;
            }

            manager.UiManager.IsBtnEnable = true;

            while (!isNextPart) {
                yield return null;
            }
            isNextPart = false;
            yield return null;
        }
        // Second panel of Max's story after part 16.
        MaxButtonScene3.SetTrigger("Show");
        manager.UiManager.IsBtnEnable = true;
    }

    /// <summary>
    /// First reply in the shop: no counter change, part 17.
    /// </summary>
    public void ClickMaxScene3Btn1() {
        if (manager.UiManager.IsBtnEnable) {
            manager.UiManager.IsBtnEnable = false;
            MaxButtonScene3.SetTrigger("Hide");
            StartCoroutine(ShowMaxStoryScene4_1());
        }
    }

    /// <summary>
    /// Second reply raises RealisticValue and plays parts 18 and 19.
    /// </summary>
    public void ClickMaxScene3Btn2() {
        if (manager.UiManager.IsBtnEnable) {
            manager.UiManager.IsBtnEnable = false;
            manager.GetComponent<GameManager>().RealisticValue++;
            MaxButtonScene3.SetTrigger("Hide");
            StartCoroutine(ShowMaxStoryScene4_2());
        }
    }

    /// <summary>
    /// Max's one reaction line at part 17, then the goodbye scene.
    /// </summary>
    public IEnumerator ShowMaxStoryScene4_1() {
        TxtDialogText.gameObject.SetActive(true);
        part = 17;
        isNextPart = false;
        while (part <= 17) {
            string text = textMaxStory[part];
            int i = 0;

            TxtDialogText.text = string.Empty;
            manager.UiManager.IsBtnEnable = false;
            isSkip = false;


            while (i != text.Length && !isSkip) {
                if (text[i] == '.' || text[i] == '!' || text[i] == '?') {
                    yield return new WaitForSeconds(textSpeed + 0.1f);
                }
                if (text[i] == ',') {
                    yield return new WaitForSeconds(textSpeed + 0.05f);
                } else {
                    yield return new WaitForSeconds(textSpeed);
                }

                TxtDialogText.text += text[i];
                i++;
            }

            if (isSkip) {
                TxtDialogText.text = text;
                isSkip = false;
            }

            manager.UiManager.IsBtnEnable = true;

            while (!isNextPart) {
                yield return null;
            }
            isNextPart = false;
            yield return null;
        }
        StartCoroutine(ShowMaxStoryScene5());
    }

    /// <summary>
    /// Part 18 is Max; at part 19 his portrait hides for the narration.
    /// </summary>
    public IEnumerator ShowMaxStoryScene4_2() {
        TxtDialogText.gameObject.SetActive(true);
        part = 18;
        isNextPart = false;
        while (part <= 19) {
            string text = textMaxStory[part];
            int i = 0;

            TxtDialogText.text = string.Empty;
            manager.UiManager.IsBtnEnable = false;
            isSkip = false;

            // Part 19 is narration about Max laughing.
            if(part == 19) {
                RightCharacterImg.SetTrigger("Hide");
                TxtDialogName.gameObject.SetActive(false);
            }

            while (i != text.Length && !isSkip) {
                if (text[i] == '.' || text[i] == '!' || text[i] == '?') {
                    yield return new WaitForSeconds(textSpeed + 0.1f);
                }
                if (text[i] == ',') {
                    yield return new WaitForSeconds(textSpeed + 0.05f);
                } else {
                    yield return new WaitForSeconds(textSpeed);
                }

                TxtDialogText.text += text[i];
                i++;
            }

            if (isSkip) {
                TxtDialogText.text = text;
                isSkip = false;
            }

            manager.UiManager.IsBtnEnable = true;

            while (!isNextPart) {
                yield return null;
            }
            isNextPart = false;
            yield return null;
        }
        StartCoroutine(ShowMaxStoryScene5());
    }

    public IEnumerator ShowMaxStoryScene5() {
        TxtDialogText.gameObject.SetActive(true);
        part = 20;
        isNextPart = false;
        while (part <= 21) {
            string text = textMaxStory[part];
            int i = 0;

            TxtDialogText.text = string.Empty;
            manager.UiManager.IsBtnEnable = false;
            isSkip = false;

            // Part 20: Max's portrait is set up again, since part 19 may have hidden it.
            if (part == 20) {
                RightCharacterImg.gameObject.SetActive(true);
                RightCharacterImg.GetComponent<Image>().sprite = MaxSprite;
                RightCharacterImg.SetTrigger("Show");
                TxtDialogName.gameObject.SetActive(true);
                TxtDialogName.text = "Max";
            } else if(part == 21) {
                RightCharacterImg.SetTrigger("Hide");
                TxtDialogName.gameObject.SetActive(false);
            }

            while (i != text.Length && !isSkip) {
                if (text[i] == '.' || text[i] == '!' || text[i] == '?') {
                    yield return new WaitForSeconds(textSpeed + 0.1f);
                }
                if (text[i] == ',') {
                    yield return new WaitForSeconds(textSpeed + 0.05f);
                } else {
                    yield return new WaitForSeconds(textSpeed);
                }

                TxtDialogText.text += text[i];
                i++;
            }

            if (isSkip) {
                TxtDialogText.text = text;
                isSkip = false;
            }

            manager.UiManager.IsBtnEnable = true;

            while (!isNextPart) {
                yield return null;
            }
            isNextPart = false;
            yield return null;
        }
        TxtDialogText.gameObject.SetActive(false);
        TxtDialogName.gameObject.SetActive(false);
        DialogBg.SetTrigger("Hide");
        RightCharacterImg.SetTrigger("Hide");
        yield return new WaitForSeconds(1);
        RightCharacterImg.gameObject.SetActive(false);

        manager.UiManager.BlackBox.SetTrigger("FadeIn");
        yield return new WaitForSeconds(1);
        // GoTomorrow runs under the black screen, then the clock is placed at 6:00.
        manager.GetComponent<GameManager>().GoTomorrow();
        manager.GetComponent<GameManager>().Hour = 6;
        manager.GetComponent<GameManager>().Minutes = 0;

        // Guarded Find: the EventSystem is turned off only when an active one exists.
        if (GameObject.Find("EventSystem")) {
            GameObject.Find("EventSystem").SetActive(false);
        }
        // Clearing IsActive takes this block out of the choice Start makes among the tagged
        // blocks.
        manager.IsActive = false;
        // StoryScene back to 0 for the next day.
        manager.GetComponent<GameManager>().StoryScene = 0;
        // Marks slot 0 done, so the after-school scenes stop placing Friend[0] and collider slot
        // 0.
        manager.GetComponent<GameManager>().DoneSideStory[0] = 1;
        // Dormitory is loaded additively.
        SceneManager.LoadSceneAsync("Dormitory", LoadSceneMode.Additive);
    }

    /// <summary>
    /// Entry point of Milia and Titania's side story.
    /// </summary>
    public void PlayMiliaAndTitaniaStoryScene1() {
        StartCoroutine(ShowMiliaAndTitaniaStoryScene1());
    }

    /// <summary>
    /// Parts 0 to 2: Milia greets, narration introduces both, Milia asks; then the first panel.
    /// </summary>
    IEnumerator ShowMiliaAndTitaniaStoryScene1() {
        DialogBg.gameObject.SetActive(true);
        DialogBg.SetTrigger("Show");
        yield return new WaitForSeconds(1);
        TxtDialogText.gameObject.SetActive(true);
        part = 0;
        isNextPart = false;
        while (part <= 2) {
            string text = textMiliaAndTitaniaStory[part];
            int i = 0;

            TxtDialogText.text = string.Empty;
            manager.UiManager.IsBtnEnable = false;
            isSkip = false;

            if (part == 0) {
                RightCharacterImg.gameObject.SetActive(true);
                RightCharacterImg.GetComponent<Image>().sprite = MiliaSprite;
                RightCharacterImg.SetTrigger("Show");
                TxtDialogName.gameObject.SetActive(true);
                TxtDialogName.text = "Milia";
            } else if (part == 1) {
                // Part 1 is narration, so Milia's portrait hides and returns at part 2.
                RightCharacterImg.SetTrigger("Hide");
                TxtDialogName.gameObject.SetActive(false);
            } else if (part == 2) {
                RightCharacterImg.gameObject.SetActive(true);
                RightCharacterImg.GetComponent<Image>().sprite = MiliaSprite;
                RightCharacterImg.SetTrigger("Show");
                TxtDialogName.gameObject.SetActive(true);
                TxtDialogName.text = "Milia";
            }

            while (i != text.Length && !isSkip) {
                if (text[i] == '.' || text[i] == '!' || text[i] == '?') {
                    yield return new WaitForSeconds(textSpeed + 0.1f);
                }
                if (text[i] == ',') {
                    yield return new WaitForSeconds(textSpeed + 0.05f);
                } else {
                    yield return new WaitForSeconds(textSpeed);
                }

                TxtDialogText.text += text[i];
                i++;
            }

            if (isSkip) {
                TxtDialogText.text = text;
                isSkip = false;
            }

            manager.UiManager.IsBtnEnable = true;

            while (!isNextPart) {
                yield return null;
            }
            isNextPart = false;
            yield return null;
        }
        // First panel after part 2.
        MiliaAndTitaniaButtonScene1.SetTrigger("Show");
        manager.UiManager.IsBtnEnable = true;
    }

    /// <summary>
    /// Accepting raises ArtisticValue and SocialValue and moves to the study scene.
    /// </summary>
    public void ClickMiliaAndTitaniaScene1Btn1() {
        if (manager.UiManager.IsBtnEnable) {
            manager.UiManager.IsBtnEnable = false;

            manager.GetComponent<GameManager>().ArtisticValue++;
            manager.GetComponent<GameManager>().SocialValue++;

            MiliaAndTitaniaButtonScene1.SetTrigger("Hide");
            StartCoroutine(ShowMiliaAndTitaniaStoryScene2_1());
        }
    }

    /// <summary>
    /// Declining plays parts 27 and 28 and returns to free play.
    /// </summary>
    public void ClickMiliaAndTitaniaScene1Btn2() {
        if (manager.UiManager.IsBtnEnable) {
            manager.UiManager.IsBtnEnable = false;
            MiliaAndTitaniaButtonScene1.SetTrigger("Hide");
            StartCoroutine(ShowMiliaAndTitaniaStoryScene2_2());
        }
    }


    /// <summary>
    /// Study scene: under the black screen Friend[0], FriendArrow[0] and FriendCollider[0] are
    /// hidden, then parts 3 to 18 play and the second panel appears.
    /// </summary>
    public IEnumerator ShowMiliaAndTitaniaStoryScene2_1() {
        TxtDialogName.gameObject.SetActive(false);
        TxtDialogText.gameObject.SetActive(false);
        RightCharacterImg.SetTrigger("Hide");
        DialogBg.SetTrigger("Hide");
        yield return new WaitForSeconds(1);
        manager.UiManager.BlackBox.SetTrigger("FadeIn");
        yield return new WaitForSeconds(1);
        manager.GetComponent<GameManager>().AudioManager.MusicSrc.Pause();
        // These actors are switched off while the screen is black, one second before the fade
        // back.
        Friend[0].SetActive(false);
        FriendArrow[0].SetActive(false);
        FriendCollider[0].gameObject.SetActive(false);
        yield return new WaitForSeconds(1);
        manager.UiManager.BlackBox.SetTrigger("FadeOut");
        yield return new WaitForSeconds(1);
        DialogBg.SetTrigger("Show");
        yield return new WaitForSeconds(1);
        manager.GetComponent<GameManager>().AudioManager.MusicSrc.Play();
        TxtDialogText.gameObject.SetActive(true);
        part = 3;
        isNextPart = false;
        // Parts 3, 4 and 7 have no branch and keep the state before them, here no portrait and no
        // name.
        while (part <= 18) {
            string text = textMiliaAndTitaniaStory[part];
            int i = 0;

            TxtDialogText.text = string.Empty;
            manager.UiManager.IsBtnEnable = false;
            isSkip = false;


            // Part 5: Milia offers help from the right slot.
            if(part == 5) {
                RightCharacterImg.gameObject.SetActive(true);
                RightCharacterImg.GetComponent<Image>().sprite = MiliaSprite;
                RightCharacterImg.SetTrigger("Show");
                TxtDialogName.gameObject.SetActive(true);
                TxtDialogName.text = "Milia";
            } else if (part == 6) {
                RightCharacterImg.SetTrigger("Hide");
                TxtDialogName.gameObject.SetActive(false);
            } else if (part == 8) {
                RightCharacterImg.gameObject.SetActive(true);
                RightCharacterImg.GetComponent<Image>().sprite = TitaniaSprite;
                RightCharacterImg.SetTrigger("Show");
                TxtDialogName.gameObject.SetActive(true);
                TxtDialogName.text = "Titania";
            } else if (part == 9) {
                // Part 9: Milia answers from the left while Titania's slot receives HoldIn.
                LeftCharacterImg.gameObject.SetActive(true);
                LeftCharacterImg.GetComponent<Image>().sprite = MiliaSprite;
                LeftCharacterImg.SetTrigger("Show");
                RightCharacterImg.SetTrigger("HoldIn");
                TxtDialogName.gameObject.SetActive(true);
                TxtDialogName.text = "Milia";
            } else if (part == 10) {
                // Part 10 is narration: both slots hide.
                RightCharacterImg.SetTrigger("Hide");
                LeftCharacterImg.SetTrigger("Hide");
                TxtDialogName.gameObject.SetActive(false);
            } else if (part == 11) {
                RightCharacterImg.gameObject.SetActive(true);
                RightCharacterImg.GetComponent<Image>().sprite = MiliaSprite;
                RightCharacterImg.SetTrigger("Show");
                TxtDialogName.gameObject.SetActive(true);
                TxtDialogName.text = "Milia";
            } else if (part == 12) {
                // Part 12 swaps the right slot from Milia to Titania: Hide, a 0.25 s wait inside
                // the setup, then Show with the new sprite. The wait delays the typing of this
                // line by the same amount.
                RightCharacterImg.SetTrigger("Hide");
                yield return new WaitForSeconds(0.25f);
                RightCharacterImg.gameObject.SetActive(true);
                RightCharacterImg.GetComponent<Image>().sprite = TitaniaSprite;
                RightCharacterImg.SetTrigger("Show");
                TxtDialogName.gameObject.SetActive(true);
                TxtDialogName.text = "Titania";
            } else if (part == 13) {
                LeftCharacterImg.gameObject.SetActive(true);
                LeftCharacterImg.GetComponent<Image>().sprite = MiliaSprite;
                LeftCharacterImg.SetTrigger("Show");
                RightCharacterImg.SetTrigger("HoldIn");
                TxtDialogName.gameObject.SetActive(true);
                TxtDialogName.text = "Milia";
            } else if (part == 14) {
                // Part 14: Titania replies while Milia's left slot receives HoldIn.
                LeftCharacterImg.SetTrigger("HoldIn");
                RightCharacterImg.SetTrigger("HoldOut");
                TxtDialogName.gameObject.SetActive(true);
                TxtDialogName.text = "Titania";
            } else if (part == 15) {
                LeftCharacterImg.SetTrigger("HoldOut");
                RightCharacterImg.SetTrigger("HoldIn");
                TxtDialogName.gameObject.SetActive(true);
                TxtDialogName.text = "Milia";
            } else if (part == 16) {
                // Parts 16 to 18 keep the name box hidden; only the Hold triggers show which side
                // speaks.
                RightCharacterImg.SetTrigger("HoldOut");
                TxtDialogName.gameObject.SetActive(false);
            } else if (part == 17) {
                LeftCharacterImg.SetTrigger("HoldIn");
                TxtDialogName.gameObject.SetActive(false);
            } else if (part == 18) {
                LeftCharacterImg.SetTrigger("HoldOut");
                RightCharacterImg.SetTrigger("HoldIn");
                TxtDialogName.gameObject.SetActive(false);
            }

            while (i != text.Length && !isSkip) {
                if (text[i] == '.' || text[i] == '!' || text[i] == '?') {
                    yield return new WaitForSeconds(textSpeed + 0.1f);
                }
                if (text[i] == ',') {
                    yield return new WaitForSeconds(textSpeed + 0.05f);
                } else {
                    yield return new WaitForSeconds(textSpeed);
                }

                TxtDialogText.text += text[i];
                i++;
            }

            if (isSkip) {
                TxtDialogText.text = text;
                isSkip = false;
            }

            manager.UiManager.IsBtnEnable = true;

            while (!isNextPart) {
                yield return null;
            }
            isNextPart = false;
            yield return null;
        }
        // Second panel after part 18.
        MiliaAndTitaniaButtonScene2.SetTrigger("Show");
        manager.UiManager.IsBtnEnable = true;
    }

    /// <summary>
    /// Declined study session: parts 27 and 28, with Milia's portrait from part 2 still up for part
    /// 27.
    /// </summary>
    public IEnumerator ShowMiliaAndTitaniaStoryScene2_2() {
        TxtDialogText.gameObject.SetActive(true);
        part = 27;
        isNextPart = false;
        while (part <= 28) {
            string text = textMiliaAndTitaniaStory[part];
            int i = 0;

            TxtDialogText.text = string.Empty;
            manager.UiManager.IsBtnEnable = false;
            isSkip = false;


            // Part 28 is narration: the portrait hides and the name goes away.
            if (part == 28) {
                RightCharacterImg.SetTrigger("Hide");
                TxtDialogName.gameObject.SetActive(false);
            }

            while (i != text.Length && !isSkip) {
                if (text[i] == '.' || text[i] == '!' || text[i] == '?') {
                    yield return new WaitForSeconds(textSpeed + 0.1f);
                }
                if (text[i] == ',') {
                    yield return new WaitForSeconds(textSpeed + 0.05f);
                } else {
                    yield return new WaitForSeconds(textSpeed);
                }

                TxtDialogText.text += text[i];
                i++;
            }

            if (isSkip) {
                TxtDialogText.text = text;
                isSkip = false;
            }

            manager.UiManager.IsBtnEnable = true;

            while (!isNextPart) {
                yield return null;
            }
            isNextPart = false;
            yield return null;
        }

        TxtDialogText.gameObject.SetActive(false);
        // StoryScene 1 is set before the box hides.
        manager.GetComponent<GameManager>().StoryScene = 1;
        DialogBg.SetTrigger("Hide");
        yield return new WaitForSeconds(1);
        DialogBg.gameObject.SetActive(false);

        // Free play returns with both button flags on; DoneSideStory is left unchanged.
        manager.GetComponent<GameManager>().Status = "InGameMode";
        manager.UiManager.IsBtnEnable = true;
        manager.UiManager.EnterButton.GetComponent<EnterButtonScript>().IsBtnEnable = true;
    }

    /// <summary>
    /// Book choice: this answer raises ArtisticValue and leads to Titania's reply at part 19.
    /// </summary>
    public void ClickMiliaAndTitaniaScene2Btn1() {
        if (manager.UiManager.IsBtnEnable) {
            manager.UiManager.IsBtnEnable = false;

            manager.GetComponent<GameManager>().ArtisticValue++;
            MiliaAndTitaniaButtonScene2.SetTrigger("Hide");
            StartCoroutine(ShowMiliaAndTitaniaStoryScene3_1());
        }
    }

    /// <summary>
    /// This answer raises SocialValue and leads to part 20.
    /// </summary>
    public void ClickMiliaAndTitaniaScene2Btn2() {
        if (manager.UiManager.IsBtnEnable) {
            manager.UiManager.IsBtnEnable = false;

            manager.GetComponent<GameManager>().SocialValue++;
            MiliaAndTitaniaButtonScene2.SetTrigger("Hide");
            StartCoroutine(ShowMiliaAndTitaniaStoryScene3_2());
        }
    }

    /// <summary>
    /// This answer changes no counter and leads to part 21.
    /// </summary>
    public void ClickMiliaAndTitaniaScene2Btn3() {
        if (manager.UiManager.IsBtnEnable) {
            manager.UiManager.IsBtnEnable = false;
            MiliaAndTitaniaButtonScene2.SetTrigger("Hide");
            StartCoroutine(ShowMiliaAndTitaniaStoryScene3_3());
        }
    }

    /// <summary>
    /// Part 19 only, then the closing scene.
    /// </summary>
    public IEnumerator ShowMiliaAndTitaniaStoryScene3_1() {
        TxtDialogText.gameObject.SetActive(true);
        part = 19;
        isNextPart = false;
        while (part <= 19) {
            string text = textMiliaAndTitaniaStory[part];
            int i = 0;

            TxtDialogText.text = string.Empty;
            manager.UiManager.IsBtnEnable = false;
            isSkip = false;

            // Titania answers; Milia's slot receives HoldIn.
            if (part == 19) {
                LeftCharacterImg.SetTrigger("HoldIn");
                RightCharacterImg.SetTrigger("HoldOut");
                TxtDialogName.gameObject.SetActive(true);
                TxtDialogName.text = "Titania";
            }

            while (i != text.Length && !isSkip) {
                if (text[i] == '.' || text[i] == '!' || text[i] == '?') {
                    yield return new WaitForSeconds(textSpeed + 0.1f);
                }
                if (text[i] == ',') {
                    yield return new WaitForSeconds(textSpeed + 0.05f);
                } else {
                    yield return new WaitForSeconds(textSpeed);
                }

                TxtDialogText.text += text[i];
                i++;
            }

            if (isSkip) {
                TxtDialogText.text = text;
                isSkip = false;
            }

            manager.UiManager.IsBtnEnable = true;

            while (!isNextPart) {
                yield return null;
            }
            isNextPart = false;
            yield return null;
        }
        StartCoroutine(ShowMiliaAndTitaniaStoryScene4());
    }

    /// <summary>
    /// Part 20 has no speaker setup, so the slots keep the state left by part 18.
    /// </summary>
    public IEnumerator ShowMiliaAndTitaniaStoryScene3_2() {
        TxtDialogText.gameObject.SetActive(true);
        part = 20;
        isNextPart = false;
        while (part <= 20) {
            string text = textMiliaAndTitaniaStory[part];
            int i = 0;

            TxtDialogText.text = string.Empty;
            manager.UiManager.IsBtnEnable = false;
            isSkip = false;



            while (i != text.Length && !isSkip) {
                if (text[i] == '.' || text[i] == '!' || text[i] == '?') {
                    yield return new WaitForSeconds(textSpeed + 0.1f);
                }
                if (text[i] == ',') {
                    yield return new WaitForSeconds(textSpeed + 0.05f);
                } else {
                    yield return new WaitForSeconds(textSpeed);
                }

                TxtDialogText.text += text[i];
                i++;
            }

            if (isSkip) {
                TxtDialogText.text = text;
                isSkip = false;
            }

            manager.UiManager.IsBtnEnable = true;

            while (!isNextPart) {
                yield return null;
            }
            isNextPart = false;
            yield return null;
        }
        StartCoroutine(ShowMiliaAndTitaniaStoryScene4());
    }

    /// <summary>
    /// Part 21, then the closing scene.
    /// </summary>
    public IEnumerator ShowMiliaAndTitaniaStoryScene3_3() {
        TxtDialogText.gameObject.SetActive(true);
        part = 21;
        isNextPart = false;
        while (part <= 21) {
            string text = textMiliaAndTitaniaStory[part];
            int i = 0;

            TxtDialogText.text = string.Empty;
            manager.UiManager.IsBtnEnable = false;
            isSkip = false;


            while (i != text.Length && !isSkip) {
                if (text[i] == '.' || text[i] == '!' || text[i] == '?') {
                    yield return new WaitForSeconds(textSpeed + 0.1f);
                }
                if (text[i] == ',') {
                    yield return new WaitForSeconds(textSpeed + 0.05f);
                } else {
                    yield return new WaitForSeconds(textSpeed);
                }

                TxtDialogText.text += text[i];
                i++;
            }

            if (isSkip) {
                TxtDialogText.text = text;
                isSkip = false;
            }

            manager.UiManager.IsBtnEnable = true;

            while (!isNextPart) {
                yield return null;
            }
            isNextPart = false;
            yield return null;
        }

        StartCoroutine(ShowMiliaAndTitaniaStoryScene4());
    }

    public IEnumerator ShowMiliaAndTitaniaStoryScene4() {
        TxtDialogText.gameObject.SetActive(true);
        part = 22;
        isNextPart = false;
        while (part <= 26) {
            string text = textMiliaAndTitaniaStory[part];
            int i = 0;

            TxtDialogText.text = string.Empty;
            manager.UiManager.IsBtnEnable = false;
            isSkip = false;


            // Part 22: the left slot hides and, after 0.25 s, Milia returns on the right.
            if (part == 22) {
                LeftCharacterImg.SetTrigger("Hide");
                yield return new WaitForSeconds(0.25f);
                RightCharacterImg.gameObject.SetActive(true);
                RightCharacterImg.GetComponent<Image>().sprite = MiliaSprite;
                RightCharacterImg.SetTrigger("Show");
                TxtDialogName.gameObject.SetActive(true);
                TxtDialogName.text = "Milia";
            } else if (part == 23) {
                // Part 23: Titania takes the left slot.
                LeftCharacterImg.gameObject.SetActive(true);
                LeftCharacterImg.GetComponent<Image>().sprite = TitaniaSprite;
                LeftCharacterImg.SetTrigger("Show");
                RightCharacterImg.SetTrigger("HoldIn");
                TxtDialogName.gameObject.SetActive(true);
                TxtDialogName.text = "Titania";
            } else if (part == 24) {
                LeftCharacterImg.SetTrigger("HoldIn");
                RightCharacterImg.SetTrigger("HoldOut");
                TxtDialogName.gameObject.SetActive(true);
                TxtDialogName.text = "Milia";
            } else if(part == 25) {
                LeftCharacterImg.SetTrigger("HoldOut");
                RightCharacterImg.SetTrigger("HoldIn");
                TxtDialogName.gameObject.SetActive(true);
                TxtDialogName.text = "Titania";
            } else if (part == 26) {
                // Part 26 is narration: both slots hide.
                LeftCharacterImg.SetTrigger("Hide");
                RightCharacterImg.SetTrigger("Hide");
                TxtDialogName.gameObject.SetActive(false);
            }

            while (i != text.Length && !isSkip) {
                if (text[i] == '.' || text[i] == '!' || text[i] == '?') {
                    yield return new WaitForSeconds(textSpeed + 0.1f);
                }
                if (text[i] == ',') {
                    yield return new WaitForSeconds(textSpeed + 0.05f);
                } else {
                    yield return new WaitForSeconds(textSpeed);
                }

                TxtDialogText.text += text[i];
                i++;
            }

            if (isSkip) {
                TxtDialogText.text = text;
                isSkip = false;
            }

            manager.UiManager.IsBtnEnable = true;

            while (!isNextPart) {
                yield return null;
            }
            isNextPart = false;
            yield return null;
        }
        // Text, name, box and right portrait hide; the portrait is deactivated after the
        // animations.
        TxtDialogText.gameObject.SetActive(false);
        TxtDialogName.gameObject.SetActive(false);
        DialogBg.SetTrigger("Hide");
        RightCharacterImg.SetTrigger("Hide");
        yield return new WaitForSeconds(1);
        RightCharacterImg.gameObject.SetActive(false);

        manager.UiManager.BlackBox.SetTrigger("FadeIn");
        yield return new WaitForSeconds(1);
        // The day closes under the black screen and the clock is placed at 6:00.
        manager.GetComponent<GameManager>().GoTomorrow();
        manager.GetComponent<GameManager>().Hour = 6;
        manager.GetComponent<GameManager>().Minutes = 0;

        // EventSystem turned off only when one is found.
        if (GameObject.Find("EventSystem")) {
            GameObject.Find("EventSystem").SetActive(false);
        }
        manager.IsActive = false;
        manager.GetComponent<GameManager>().StoryScene = 0;
        // Marks slot 1 done, so the after-school scenes stop placing Friend[1], Friend[2] and
        // collider slot 1.
        manager.GetComponent<GameManager>().DoneSideStory[1] = 1;
        SceneManager.LoadSceneAsync("Dormitory", LoadSceneMode.Additive);
    }

    /// <summary>
    /// Entry point of Charles's side story.
    /// </summary>
    public void PlayCharlesStoryScene1() {
        StartCoroutine(ShowCharlesStoryScene1());
    }

    /// <summary>
    /// Parts 0 and 1, Charles then narration; the right portrait is deactivated before the first
    /// panel.
    /// </summary>
    IEnumerator ShowCharlesStoryScene1() {
        DialogBg.gameObject.SetActive(true);
        DialogBg.SetTrigger("Show");
        yield return new WaitForSeconds(1);
        TxtDialogText.gameObject.SetActive(true);
        part = 0;
        isNextPart = false;
        while (part <= 1) {
            string text = textCharlesStory[part];
            int i = 0;

            TxtDialogText.text = string.Empty;
            manager.UiManager.IsBtnEnable = false;
            isSkip = false;

            // Part 0: Charles's portrait; part 1 is narration and hides it.
            if (part == 0) {
                RightCharacterImg.gameObject.SetActive(true);
                RightCharacterImg.GetComponent<Image>().sprite = CharlesSprite;
                RightCharacterImg.SetTrigger("Show");
                TxtDialogName.gameObject.SetActive(true);
                TxtDialogName.text = "Charles";
            } else if (part == 1) {
                RightCharacterImg.SetTrigger("Hide");
                TxtDialogName.gameObject.SetActive(false);
            }

            while (i != text.Length && !isSkip) {
                if (text[i] == '.' || text[i] == '!' || text[i] == '?') {
                    yield return new WaitForSeconds(textSpeed + 0.1f);
                }
                if (text[i] == ',') {
                    yield return new WaitForSeconds(textSpeed + 0.05f);
                } else {
                    yield return new WaitForSeconds(textSpeed);
                }

                TxtDialogText.text += text[i];
                i++;
            }

            if (isSkip) {
                TxtDialogText.text = text;
                isSkip = false;
            }

            manager.UiManager.IsBtnEnable = true;

            while (!isNextPart) {
                yield return null;
            }
            isNextPart = false;
            yield return null;
        }
        // Portrait deactivated, then the first panel.
        RightCharacterImg.gameObject.SetActive(false);
        CharlesButtonScene1.SetTrigger("Show");
        manager.UiManager.IsBtnEnable = true;
    }

    /// <summary>
    /// Talking to Charles raises InvestigativeValue and moves to the conversation.
    /// </summary>
    public void ClickCharlesScene1Btn1() {
        if (manager.UiManager.IsBtnEnable) {
            manager.UiManager.IsBtnEnable = false;
            manager.GetComponent<GameManager>().InvestigativeValue++;
            CharlesButtonScene1.SetTrigger("Hide");
            StartCoroutine(ShowCharlesStoryScene2_1());
        }
    }

    /// <summary>
    /// Leaving him alone plays part 11 and returns to free play.
    /// </summary>
    public void ClickCharlesScene1Btn2() {
        if (manager.UiManager.IsBtnEnable) {
            manager.UiManager.IsBtnEnable = false;
            CharlesButtonScene1.SetTrigger("Hide");
            StartCoroutine(ShowCharlesStoryScene2_2());
        }
    }


    /// <summary>
    /// Conversation scene: under the black screen Friend[1], Friend[2], FriendArrow[1] and
    /// FriendCollider[1] are hidden; parts 2 to 5 play, then the second panel.
    /// </summary>
    public IEnumerator ShowCharlesStoryScene2_1() {
        TxtDialogName.gameObject.SetActive(false);
        TxtDialogText.gameObject.SetActive(false);
        DialogBg.SetTrigger("Hide");
        yield return new WaitForSeconds(1);
        manager.UiManager.BlackBox.SetTrigger("FadeIn");
        yield return new WaitForSeconds(1);
        manager.GetComponent<GameManager>().AudioManager.MusicSrc.Pause();
        // These actors are switched off while the screen is black.
        Friend[1].SetActive(false);
        Friend[2].SetActive(false);
        FriendArrow[1].SetActive(false);
        FriendCollider[1].gameObject.SetActive(false);
        yield return new WaitForSeconds(1);
        manager.UiManager.BlackBox.SetTrigger("FadeOut");
        yield return new WaitForSeconds(1);
        DialogBg.SetTrigger("Show");
        yield return new WaitForSeconds(1);
        manager.GetComponent<GameManager>().AudioManager.MusicSrc.Play();
        TxtDialogText.gameObject.SetActive(true);
        part = 2;
        isNextPart = false;
        while (part <= 5) {
            string text = textCharlesStory[part];
            int i = 0;

            TxtDialogText.text = string.Empty;
            manager.UiManager.IsBtnEnable = false;
            isSkip = false;


            // Part 2: Charles's portrait is activated again, since it was deactivated before the
            // panel.
            if (part == 2) {
                RightCharacterImg.gameObject.SetActive(true);
                RightCharacterImg.GetComponent<Image>().sprite = CharlesSprite;
                RightCharacterImg.SetTrigger("Show");
                TxtDialogName.gameObject.SetActive(true);
                TxtDialogName.text = "Charles";
            } else if (part == 3) {
                // Part 3 is narration; Charles returns at part 4 and speaks part 5 as well.
                RightCharacterImg.SetTrigger("Hide");
                TxtDialogName.gameObject.SetActive(false);
            } else if(part == 4) {
                RightCharacterImg.gameObject.SetActive(true);
                RightCharacterImg.GetComponent<Image>().sprite = CharlesSprite;
                RightCharacterImg.SetTrigger("Show");
                TxtDialogName.gameObject.SetActive(true);
                TxtDialogName.text = "Charles";
            }

            while (i != text.Length && !isSkip) {
                if (text[i] == '.' || text[i] == '!' || text[i] == '?') {
                    yield return new WaitForSeconds(textSpeed + 0.1f);
                }
                if (text[i] == ',') {
                    yield return new WaitForSeconds(textSpeed + 0.05f);
                } else {
                    yield return new WaitForSeconds(textSpeed);
                }

                TxtDialogText.text += text[i];
                i++;
            }

            if (isSkip) {
                TxtDialogText.text = text;
                isSkip = false;
            }

            manager.UiManager.IsBtnEnable = true;

            while (!isNextPart) {
                yield return null;
            }
            isNextPart = false;
            yield return null;
        }
        // Second panel after part 5.
        CharlesButtonScene2.SetTrigger("Show");
        manager.UiManager.IsBtnEnable = true;
    }

    /// <summary>
    /// Part 11 as narration, then free play resumes without marking the story done.
    /// </summary>
    public IEnumerator ShowCharlesStoryScene2_2() {
        TxtDialogText.gameObject.SetActive(true);
        part = 11;
        isNextPart = false;
        while (part <= 11) {
            string text = textCharlesStory[part];
            int i = 0;

            TxtDialogText.text = string.Empty;
            manager.UiManager.IsBtnEnable = false;
            isSkip = false;


            // The portrait slot is hidden and the name box turned off for the narrated line.
            if (part == 11) {
                RightCharacterImg.SetTrigger("Hide");
                TxtDialogName.gameObject.SetActive(false);
            }

            while (i != text.Length && !isSkip) {
                if (text[i] == '.' || text[i] == '!' || text[i] == '?') {
                    yield return new WaitForSeconds(textSpeed + 0.1f);
                }
                if (text[i] == ',') {
                    yield return new WaitForSeconds(textSpeed + 0.05f);
                } else {
                    yield return new WaitForSeconds(textSpeed);
                }

                TxtDialogText.text += text[i];
                i++;
            }

            if (isSkip) {
                TxtDialogText.text = text;
                isSkip = false;
            }

            manager.UiManager.IsBtnEnable = true;

            while (!isNextPart) {
                yield return null;
            }
            isNextPart = false;
            yield return null;
        }

        TxtDialogText.gameObject.SetActive(false);
        // StoryScene 1 is set before the box hides.
        manager.GetComponent<GameManager>().StoryScene = 1;
        DialogBg.SetTrigger("Hide");
        yield return new WaitForSeconds(1);
        DialogBg.gameObject.SetActive(false);

        manager.GetComponent<GameManager>().Status = "InGameMode";
        manager.UiManager.IsBtnEnable = true;
        // Both button flags on for free play.
        manager.UiManager.EnterButton.GetComponent<EnterButtonScript>().IsBtnEnable = true;
    }

    /// <summary>
    /// This advice raises InvestigativeValue and plays parts 6 and 7.
    /// </summary>
    public void ClickCharlesScene2Btn1() {
        if (manager.UiManager.IsBtnEnable) {
            manager.UiManager.IsBtnEnable = false;

            manager.GetComponent<GameManager>().InvestigativeValue++;
            CharlesButtonScene2.SetTrigger("Hide");
            StartCoroutine(ShowCharlesStoryScene3_1());
        }
    }

    /// <summary>
    /// The other advice plays part 8 only.
    /// </summary>
    public void ClickCharlesScene2Btn2() {
        if (manager.UiManager.IsBtnEnable) {
            manager.UiManager.IsBtnEnable = false;
            CharlesButtonScene2.SetTrigger("Hide");
            StartCoroutine(ShowCharlesStoryScene3_2());
        }
    }

    /// <summary>
    /// Part 6 keeps Charles on screen from part 4; his portrait hides at part 7.
    /// </summary>
    public IEnumerator ShowCharlesStoryScene3_1() {
        TxtDialogText.gameObject.SetActive(true);
        part = 6;
        isNextPart = false;
        while (part <= 7) {
            string text = textCharlesStory[part];
            int i = 0;

            TxtDialogText.text = string.Empty;
            manager.UiManager.IsBtnEnable = false;
            isSkip = false;

            if (part == 7) {
                RightCharacterImg.SetTrigger("Hide");
                TxtDialogName.gameObject.SetActive(false);
            }


            while (i != text.Length && !isSkip) {
                if (text[i] == '.' || text[i] == '!' || text[i] == '?') {
                    yield return new WaitForSeconds(textSpeed + 0.1f);
                }
                if (text[i] == ',') {
                    yield return new WaitForSeconds(textSpeed + 0.05f);
                } else {
                    yield return new WaitForSeconds(textSpeed);
                }

                TxtDialogText.text += text[i];
                i++;
            }

            if (isSkip) {
                TxtDialogText.text = text;
                isSkip = false;
            }

            manager.UiManager.IsBtnEnable = true;

            while (!isNextPart) {
                yield return null;
            }
            isNextPart = false;
            yield return null;
        }

        StartCoroutine(ShowCharlesStoryScene4());
    }

    /// <summary>
    /// Part 8, Charles's reply, with the slots as part 5 left them.
    /// </summary>
    public IEnumerator ShowCharlesStoryScene3_2() {
        TxtDialogText.gameObject.SetActive(true);
        part = 8;
        isNextPart = false;
        while (part <= 8) {
            string text = textCharlesStory[part];
            int i = 0;

            TxtDialogText.text = string.Empty;
            manager.UiManager.IsBtnEnable = false;
            isSkip = false;


            while (i != text.Length && !isSkip) {
                if (text[i] == '.' || text[i] == '!' || text[i] == '?') {
                    yield return new WaitForSeconds(textSpeed + 0.1f);
                }
                if (text[i] == ',') {
                    yield return new WaitForSeconds(textSpeed + 0.05f);
                } else {
                    yield return new WaitForSeconds(textSpeed);
                }

                TxtDialogText.text += text[i];
                i++;
            }

            if (isSkip) {
                TxtDialogText.text = text;
                isSkip = false;
            }

            manager.UiManager.IsBtnEnable = true;

            while (!isNextPart) {
                yield return null;
            }
            isNextPart = false;
            yield return null;
        }

        StartCoroutine(ShowCharlesStoryScene4());
    }

    /// <summary>
    /// Farewell parts 9 and 10, then slot 2 is marked done and the Dormitory scene loads.
    /// </summary>
    public IEnumerator ShowCharlesStoryScene4() {
        TxtDialogText.gameObject.SetActive(true);
        part = 9;
        isNextPart = false;
        while (part <= 10) {
            string text = textCharlesStory[part];
            int i = 0;

            TxtDialogText.text = string.Empty;
            manager.UiManager.IsBtnEnable = false;
            isSkip = false;


            // Part 9: Charles's portrait is activated again for his goodbye.
            if (part == 9) {
                RightCharacterImg.gameObject.SetActive(true);
                RightCharacterImg.GetComponent<Image>().sprite = CharlesSprite;
                RightCharacterImg.SetTrigger("Show");
                TxtDialogName.gameObject.SetActive(true);
                TxtDialogName.text = "Charles";
            } else if(part == 10) {
                RightCharacterImg.SetTrigger("Hide");
                TxtDialogName.gameObject.SetActive(false);
            }

            while (i != text.Length && !isSkip) {
                if (text[i] == '.' || text[i] == '!' || text[i] == '?') {
                    yield return new WaitForSeconds(textSpeed + 0.1f);
                }
                if (text[i] == ',') {
                    yield return new WaitForSeconds(textSpeed + 0.05f);
                } else {
                    yield return new WaitForSeconds(textSpeed);
                }

                TxtDialogText.text += text[i];
                i++;
            }

            if (isSkip) {
                TxtDialogText.text = text;
                isSkip = false;
            }

            manager.UiManager.IsBtnEnable = true;

            while (!isNextPart) {
                yield return null;
            }
            isNextPart = false;
            yield return null;
        }
        // Text, name, box and portrait hide; the portrait is deactivated after the animations.
        TxtDialogText.gameObject.SetActive(false);
        TxtDialogName.gameObject.SetActive(false);
        DialogBg.SetTrigger("Hide");
        RightCharacterImg.SetTrigger("Hide");
        yield return new WaitForSeconds(1);
        RightCharacterImg.gameObject.SetActive(false);

        manager.UiManager.BlackBox.SetTrigger("FadeIn");
        yield return new WaitForSeconds(1);
        manager.GetComponent<GameManager>().GoTomorrow();
        manager.GetComponent<GameManager>().Hour = 6;
        manager.GetComponent<GameManager>().Minutes = 0;

        // EventSystem turned off only when one is found.
        if (GameObject.Find("EventSystem")) {
            GameObject.Find("EventSystem").SetActive(false);
        }
        manager.IsActive = false;
        manager.GetComponent<GameManager>().StoryScene = 0;
        // Marks slot 2 done; the after-school scenes in this class read only slots 0 and 1.
        manager.GetComponent<GameManager>().DoneSideStory[2] = 1;
        SceneManager.LoadSceneAsync("Dormitory", LoadSceneMode.Additive);
    }

    /// <summary>
    /// Entry point of Mark and Richard's side story.
    /// </summary>
    public void PlayMarkAndRichardStoryScene1() {
        StartCoroutine(ShowMarkAndRichardStoryScene1());
    }

    /// <summary>
    /// Only part 0, Mark's invitation, before the first panel.
    /// </summary>
    IEnumerator ShowMarkAndRichardStoryScene1() {
        DialogBg.gameObject.SetActive(true);
        DialogBg.SetTrigger("Show");
        yield return new WaitForSeconds(1);
        TxtDialogText.gameObject.SetActive(true);
        part = 0;
        isNextPart = false;
        while (part <= 0) {
            string text = textMarkAndRichardStory[part];
            int i = 0;

            TxtDialogText.text = string.Empty;
            manager.UiManager.IsBtnEnable = false;
            isSkip = false;

            if (part == 0) {
                RightCharacterImg.gameObject.SetActive(true);
                RightCharacterImg.GetComponent<Image>().sprite = MarkSprite;
                RightCharacterImg.SetTrigger("Show");
                TxtDialogName.gameObject.SetActive(true);
                TxtDialogName.text = "Mark";
            }

            while (i != text.Length && !isSkip) {
                if (text[i] == '.' || text[i] == '!' || text[i] == '?') {
                    yield return new WaitForSeconds(textSpeed + 0.1f);
                }
                if (text[i] == ',') {
                    yield return new WaitForSeconds(textSpeed + 0.05f);
                } else {
                    yield return new WaitForSeconds(textSpeed);
                }

                TxtDialogText.text += text[i];
                i++;
            }

            if (isSkip) {
                TxtDialogText.text = text;
                isSkip = false;
            }

            manager.UiManager.IsBtnEnable = true;

            while (!isNextPart) {
                yield return null;
            }
            isNextPart = false;
            yield return null;
        }
        // First panel after part 0.
        MarkAndRichardButtonScene1.SetTrigger("Show");
        manager.UiManager.IsBtnEnable = true;
    }

    /// <summary>
    /// Joining raises EnterprisingValue and ConventionalValue.
    /// </summary>
    public void ClickMarkAndRichardScene1Btn1() {
        if (manager.UiManager.IsBtnEnable) {
            manager.UiManager.IsBtnEnable = false;
            manager.GetComponent<GameManager>().EnterprisingValue++;
            manager.GetComponent<GameManager>().ConventionalValue++;
            MarkAndRichardButtonScene1.SetTrigger("Hide");
            StartCoroutine(ShowMarkAndRichardStoryScene2_1());
        }
    }

    /// <summary>
    /// Declining plays part 14 and returns to free play.
    /// </summary>
    public void ClickMarkAndRichardScene1Btn2() {
        if (manager.UiManager.IsBtnEnable) {
            manager.UiManager.IsBtnEnable = false;
            MarkAndRichardButtonScene1.SetTrigger("Hide");
            StartCoroutine(ShowMarkAndRichardStoryScene2_2());
        }
    }


    /// <summary>
    /// Argument scene: under the black screen Friend[0], FriendArrow[0] and FriendCollider[0] are
    /// hidden, then parts 1 to 8 and the second panel.
    /// </summary>
    public IEnumerator ShowMarkAndRichardStoryScene2_1() {
        TxtDialogName.gameObject.SetActive(false);
        TxtDialogText.gameObject.SetActive(false);
        RightCharacterImg.SetTrigger("Hide");
        DialogBg.SetTrigger("Hide");
        yield return new WaitForSeconds(1);
        manager.UiManager.BlackBox.SetTrigger("FadeIn");
        yield return new WaitForSeconds(1);
        manager.GetComponent<GameManager>().AudioManager.MusicSrc.Pause();
        // These actors are switched off while the screen is black.
        Friend[0].SetActive(false);
        FriendArrow[0].SetActive(false);
        FriendCollider[0].gameObject.SetActive(false);
        yield return new WaitForSeconds(1);
        manager.UiManager.BlackBox.SetTrigger("FadeOut");
        yield return new WaitForSeconds(1);
        DialogBg.SetTrigger("Show");
        yield return new WaitForSeconds(1);
        manager.GetComponent<GameManager>().AudioManager.MusicSrc.Play();
        TxtDialogText.gameObject.SetActive(true);
        part = 1;
        isNextPart = false;
        // Mark speaks from the right slot and Richard from the left; Hold triggers mark the
        // listener.
        while (part <= 8) {
            string text = textMarkAndRichardStory[part];
            int i = 0;

            TxtDialogText.text = string.Empty;
            manager.UiManager.IsBtnEnable = false;
            isSkip = false;


            if (part == 1) {
                RightCharacterImg.gameObject.SetActive(true);
                RightCharacterImg.GetComponent<Image>().sprite = MarkSprite;
                RightCharacterImg.SetTrigger("Show");
                TxtDialogName.gameObject.SetActive(true);
                TxtDialogName.text = "Mark";
            } else if (part == 2) {
                LeftCharacterImg.gameObject.SetActive(true);
                LeftCharacterImg.GetComponent<Image>().sprite = RichardSprite;
                LeftCharacterImg.SetTrigger("Show");
                RightCharacterImg.SetTrigger("HoldIn");
                TxtDialogName.gameObject.SetActive(true);
                TxtDialogName.text = "Richard";
            } else if (part == 3) {
                LeftCharacterImg.SetTrigger("HoldIn");
                RightCharacterImg.SetTrigger("HoldOut");
                TxtDialogName.gameObject.SetActive(true);
                TxtDialogName.text = "Mark";
            } else if (part == 4) {
                LeftCharacterImg.SetTrigger("HoldOut");
                RightCharacterImg.SetTrigger("HoldIn");
                TxtDialogName.gameObject.SetActive(true);
                TxtDialogName.text = "Richard";
            } else if (part == 5) {
                LeftCharacterImg.SetTrigger("HoldIn");
                RightCharacterImg.SetTrigger("HoldOut");
                TxtDialogName.gameObject.SetActive(true);
                TxtDialogName.text = "Mark";
            } else if (part == 6) {
                LeftCharacterImg.SetTrigger("HoldOut");
                // Part 6 is narration: the name box goes away while the Hold triggers stay.
                TxtDialogName.gameObject.SetActive(false);
            } else if (part == 7) {
                LeftCharacterImg.SetTrigger("HoldIn");
                TxtDialogName.gameObject.SetActive(true);
                TxtDialogName.text = "Mark";
            } else if(part == 8) {
                // Part 8: Richard asks the question, with Mark's slot on HoldIn.
                RightCharacterImg.SetTrigger("HoldIn");
                LeftCharacterImg.SetTrigger("HoldOut");
                TxtDialogName.gameObject.SetActive(true);
                TxtDialogName.text = "Richard";
            }

            while (i != text.Length && !isSkip) {
                if (text[i] == '.' || text[i] == '!' || text[i] == '?') {
                    yield return new WaitForSeconds(textSpeed + 0.1f);
                }
                if (text[i] == ',') {
                    yield return new WaitForSeconds(textSpeed + 0.05f);
                } else {
                    yield return new WaitForSeconds(textSpeed);
                }

                TxtDialogText.text += text[i];
                i++;
            }

            if (isSkip) {
                TxtDialogText.text = text;
                isSkip = false;
            }

            manager.UiManager.IsBtnEnable = true;

            while (!isNextPart) {
                yield return null;
            }
            isNextPart = false;
            yield return null;
        }
        // Second panel after part 8.
        MarkAndRichardButtonScene2.SetTrigger("Show");
        manager.UiManager.IsBtnEnable = true;
    }

    /// <summary>
    /// Declined invitation: part 14, then box and portrait hide and free play resumes.
    /// </summary>
    public IEnumerator ShowMarkAndRichardStoryScene2_2() {
        TxtDialogText.gameObject.SetActive(true);
        part = 14;
        isNextPart = false;
        while (part <= 14) {
            string text = textMarkAndRichardStory[part];
            int i = 0;

            TxtDialogText.text = string.Empty;
            manager.UiManager.IsBtnEnable = false;
            isSkip = false;


            while (i != text.Length && !isSkip) {
                if (text[i] == '.' || text[i] == '!' || text[i] == '?') {
                    yield return new WaitForSeconds(textSpeed + 0.1f);
                }
                if (text[i] == ',') {
                    yield return new WaitForSeconds(textSpeed + 0.05f);
                } else {
                    yield return new WaitForSeconds(textSpeed);
                }

                TxtDialogText.text += text[i];
                i++;
            }

            if (isSkip) {
                TxtDialogText.text = text;
                isSkip = false;
            }

            manager.UiManager.IsBtnEnable = true;

            while (!isNextPart) {
                yield return null;
            }
            isNextPart = false;
            yield return null;
        }

        TxtDialogText.gameObject.SetActive(false);
        // StoryScene 1 set before the box and portrait hide.
        manager.GetComponent<GameManager>().StoryScene = 1;
        DialogBg.SetTrigger("Hide");
        RightCharacterImg.SetTrigger("Hide");
        yield return new WaitForSeconds(1);
        DialogBg.gameObject.SetActive(false);
        RightCharacterImg.gameObject.SetActive(false);

        manager.GetComponent<GameManager>().Status = "InGameMode";
        manager.UiManager.IsBtnEnable = true;
        // Both button flags on for free play; DoneSideStory is left unchanged.
        manager.UiManager.EnterButton.GetComponent<EnterButtonScript>().IsBtnEnable = true;
    }

    /// <summary>
    /// Siding with the office raises ConventionalValue and plays part 9.
    /// </summary>
    public void ClickMarkAndRichardScene2Btn1() {
        if (manager.UiManager.IsBtnEnable) {
            manager.UiManager.IsBtnEnable = false;

            manager.GetComponent<GameManager>().ConventionalValue++;
            MarkAndRichardButtonScene2.SetTrigger("Hide");
            StartCoroutine(ShowMarkAndRichardStoryScene3_1());
        }
    }

    /// <summary>
    /// Siding with the business raises EnterprisingValue and plays part 10.
    /// </summary>
    public void ClickMarkAndRichardScene2Btn2() {
        if (manager.UiManager.IsBtnEnable) {
            manager.UiManager.IsBtnEnable = false;

            manager.GetComponent<GameManager>().EnterprisingValue++;
            MarkAndRichardButtonScene2.SetTrigger("Hide");
            StartCoroutine(ShowMarkAndRichardStoryScene3_2());
        }
    }

    /// <summary>
    /// This answer changes no counter and plays parts 11 and 12, one from each side.
    /// </summary>
    public void ClickMarkAndRichardScene2Btn3() {
        if (manager.UiManager.IsBtnEnable) {
            manager.UiManager.IsBtnEnable = false;
            MarkAndRichardButtonScene2.SetTrigger("Hide");
            StartCoroutine(ShowMarkAndRichardStoryScene3_3());
        }
    }

    /// <summary>
    /// Part 9, with the speaker state left by part 8.
    /// </summary>
    public IEnumerator ShowMarkAndRichardStoryScene3_1() {
        TxtDialogText.gameObject.SetActive(true);
        part = 9;
        isNextPart = false;
        while (part <= 9) {
            string text = textMarkAndRichardStory[part];
            int i = 0;

            TxtDialogText.text = string.Empty;
            manager.UiManager.IsBtnEnable = false;
            isSkip = false;


            while (i != text.Length && !isSkip) {
                if (text[i] == '.' || text[i] == '!' || text[i] == '?') {
                    yield return new WaitForSeconds(textSpeed + 0.1f);
                }
                if (text[i] == ',') {
                    yield return new WaitForSeconds(textSpeed + 0.05f);
                } else {
                    yield return new WaitForSeconds(textSpeed);
                }

                TxtDialogText.text += text[i];
                i++;
            }

            if (isSkip) {
                TxtDialogText.text = text;
                isSkip = false;
            }

            manager.UiManager.IsBtnEnable = true;

            while (!isNextPart) {
                yield return null;
            }
            isNextPart = false;
            yield return null;
        }
        StartCoroutine(ShowMarkAndRichardStoryScene4());
    }

    /// <summary>
    /// Part 10: Richard replies from the left, Mark's slot on HoldOut.
    /// </summary>
    public IEnumerator ShowMarkAndRichardStoryScene3_2() {
        TxtDialogText.gameObject.SetActive(true);
        part = 10;
        isNextPart = false;
        while (part <= 10) {
            string text = textMarkAndRichardStory[part];
            int i = 0;

            TxtDialogText.text = string.Empty;
            manager.UiManager.IsBtnEnable = false;
            isSkip = false;

            if (part == 10) {
                RightCharacterImg.SetTrigger("HoldOut");
                LeftCharacterImg.SetTrigger("HoldIn");
                TxtDialogName.gameObject.SetActive(true);
                TxtDialogName.text = "Richard";
            }

            while (i != text.Length && !isSkip) {
                if (text[i] == '.' || text[i] == '!' || text[i] == '?') {
                    yield return new WaitForSeconds(textSpeed + 0.1f);
                }
                if (text[i] == ',') {
                    yield return new WaitForSeconds(textSpeed + 0.05f);
                } else {
                    yield return new WaitForSeconds(textSpeed);
                }

                TxtDialogText.text += text[i];
                i++;
            }

            if (isSkip) {
                TxtDialogText.text = text;
                isSkip = false;
            }

            manager.UiManager.IsBtnEnable = true;

            while (!isNextPart) {
                yield return null;
            }
            isNextPart = false;
            yield return null;
        }

        StartCoroutine(ShowMarkAndRichardStoryScene4());
    }

    /// <summary>
    /// Parts 11 and 12; Richard takes part 12.
    /// </summary>
    public IEnumerator ShowMarkAndRichardStoryScene3_3() {
        TxtDialogText.gameObject.SetActive(true);
        part = 11;
        isNextPart = false;
        while (part <= 12) {
            string text = textMarkAndRichardStory[part];
            int i = 0;

            TxtDialogText.text = string.Empty;
            manager.UiManager.IsBtnEnable = false;
            isSkip = false;

            if (part == 12) {
                RightCharacterImg.SetTrigger("HoldOut");
                LeftCharacterImg.SetTrigger("HoldIn");
                TxtDialogName.gameObject.SetActive(true);
                TxtDialogName.text = "Richard";
            }

            while (i != text.Length && !isSkip) {
                if (text[i] == '.' || text[i] == '!' || text[i] == '?') {
                    yield return new WaitForSeconds(textSpeed + 0.1f);
                }
                if (text[i] == ',') {
                    yield return new WaitForSeconds(textSpeed + 0.05f);
                } else {
                    yield return new WaitForSeconds(textSpeed);
                }

                TxtDialogText.text += text[i];
                i++;
            }

            if (isSkip) {
                TxtDialogText.text = text;
                isSkip = false;
            }

            manager.UiManager.IsBtnEnable = true;

            while (!isNextPart) {
                yield return null;
            }
            isNextPart = false;
            yield return null;
        }

        StartCoroutine(ShowMarkAndRichardStoryScene4());
    }

    /// <summary>
    /// Part 13 as narration with both portraits hiding, then slot 3 is marked done and the
    /// Dormitory scene loads.
    /// </summary>
    public IEnumerator ShowMarkAndRichardStoryScene4() {
        TxtDialogText.gameObject.SetActive(true);
        part = 13;
        isNextPart = false;
        while (part <= 13) {
            string text = textMarkAndRichardStory[part];
            int i = 0;

            TxtDialogText.text = string.Empty;
            manager.UiManager.IsBtnEnable = false;
            isSkip = false;

            if (part == 13) {
                LeftCharacterImg.SetTrigger("Hide");
                RightCharacterImg.SetTrigger("Hide");
                TxtDialogName.gameObject.SetActive(false);
            }

            while (i != text.Length && !isSkip) {
                if (text[i] == '.' || text[i] == '!' || text[i] == '?') {
                    yield return new WaitForSeconds(textSpeed + 0.1f);
                }
                if (text[i] == ',') {
                    yield return new WaitForSeconds(textSpeed + 0.05f);
                } else {
                    yield return new WaitForSeconds(textSpeed);
                }

                TxtDialogText.text += text[i];
                i++;
            }

            if (isSkip) {
                TxtDialogText.text = text;
                isSkip = false;
            }

            manager.UiManager.IsBtnEnable = true;

            while (!isNextPart) {
                yield return null;
            }
            isNextPart = false;
            yield return null;
        }
        // Text and name off, box hidden, both portraits deactivated after one second.
        TxtDialogText.gameObject.SetActive(false);
        TxtDialogName.gameObject.SetActive(false);
        DialogBg.SetTrigger("Hide");
        yield return new WaitForSeconds(1);
        RightCharacterImg.gameObject.SetActive(false);

        LeftCharacterImg.gameObject.SetActive(false);

        manager.UiManager.BlackBox.SetTrigger("FadeIn");
        yield return new WaitForSeconds(1);
        // The day closes under the black screen and the clock is placed at 6:00.
        manager.GetComponent<GameManager>().GoTomorrow();
        manager.GetComponent<GameManager>().Hour = 6;
        manager.GetComponent<GameManager>().Minutes = 0;

        // EventSystem turned off only when one is found.
        if (GameObject.Find("EventSystem")) {
            GameObject.Find("EventSystem").SetActive(false);
        }
        manager.IsActive = false;
        manager.GetComponent<GameManager>().StoryScene = 0;
        // Marks slot 3 done; the after-school scenes in this class read only slots 0 and 1.
        manager.GetComponent<GameManager>().DoneSideStory[3] = 1;
        SceneManager.LoadSceneAsync("Dormitory", LoadSceneMode.Additive);
    }

    /// <summary>
    /// Entry point for the class-time warning: covers the screen, shows the message for 4 s and
    /// moves to the Classroom scene.
    /// </summary>
    public void WarningDisplay() {
        StartCoroutine(ShowWarningDisplay());
    }

    IEnumerator ShowWarningDisplay() {
        yield return null;
        // Status becomes "ChangeSceneMode" before the fade starts.
        manager.GetComponent<GameManager>().Status = "ChangeSceneMode";
        manager.UiManager.BlackBox.SetTrigger("FadeIn");
        yield return new WaitForSeconds(1);
        // Music is paused while the message shows.
        manager.GetComponent<GameManager>().AudioManager.MusicSrc.Pause();
        TxtDialog.text = "Class will begin soon.\nYou decide to go to classroom immediately";
        TxtDialog.GetComponent<Animator>().SetTrigger("Show");
        yield return new WaitForSeconds(4);
        TxtDialog.GetComponent<Animator>().SetTrigger("Hide");
        yield return new WaitForSeconds(1);
        // IsActive is cleared, then the unguarded EventSystem hand-off and the additive Classroom
        // load follow.
        manager.IsActive = false;
        GameObject.Find("EventSystem").SetActive(false);
        SceneManager.LoadSceneAsync("Classroom", LoadSceneMode.Additive);
    }

    /// <summary>
    /// Entry point for the night limit: sends the player to the next morning.
    /// </summary>
    public void OverTimeDisplay() {
        StartCoroutine(ShowOverTimeDisplay());
    }

    /// <summary>
    /// Waits one frame, sets the status and fades to black before the message.
    /// </summary>
    IEnumerator ShowOverTimeDisplay() {
        yield return null;
        manager.GetComponent<GameManager>().Status = "ChangeSceneMode";
        manager.UiManager.BlackBox.SetTrigger("FadeIn");
        yield return new WaitForSeconds(1);
        manager.GetComponent<GameManager>().AudioManager.MusicSrc.Pause();
        TxtDialog.text = "You already pass the time.\nIt's time for your bed time.";
        TxtDialog.GetComponent<Animator>().SetTrigger("Show");
        yield return new WaitForSeconds(4);
        TxtDialog.GetComponent<Animator>().SetTrigger("Hide");
        yield return new WaitForSeconds(1);
        // Clock to 6:00 and StoryScene back to 0, then GoTomorrow.
        manager.GetComponent<GameManager>().Hour = 6;
        manager.GetComponent<GameManager>().Minutes = 0;
        manager.GetComponent<GameManager>().StoryScene = 0;
        manager.GetComponent<GameManager>().GoTomorrow();

        // manager.name is the name of the block's GameObject. Outside the dormitory block the
        // Dormitory scene is loaded; inside it only UiManager.ValidateTutorial runs.
        if(manager.name != "Dormitory") {
            manager.IsActive = false;
            GameObject.Find("EventSystem").SetActive(false);
            SceneManager.LoadSceneAsync("Dormitory", LoadSceneMode.Additive);
        } else {
            manager.UiManager.ValidateTutorial();
        }
    }

    /// <summary>
    /// Single input of the dialogue box. When buttons are enabled, the line is fully shown: a click
    /// advances part and releases the waiting loop. Otherwise it asks for a skip. A click while a
    /// choice panel is up also bumps part, which the next scene overwrites when it resets the
    /// cursor.
    /// </summary>
    public void ClickNext() {
        if (manager.UiManager.IsBtnEnable) {
            isNextPart = true;
            part++;
        } else if(!isSkip){
            isSkip = true;
        }
    }

    /// <summary>
    /// Moves an object on the local x/z plane, keeping its y, and can activate it. It never
    /// deactivates anything; with isActive false the object is only moved.
    /// </summary>
    void ChangeCharacterPosition(GameObject template, float xPos, float zPos, bool isActive) {

        // activeInHierarchy is also false when a parent is inactive; SetActive(true) then sets
        // only this object's own flag.
        if (!template.activeInHierarchy && isActive) {
            template.SetActive(true);
        }
        // localPosition returns a Vector3 copy, so it is edited and assigned back.
        Vector3 postemp = template.transform.localPosition;
        postemp.x = xPos;
        postemp.z = zPos;
        template.transform.localPosition = postemp;
    }

    /// <summary>
    /// Sets only the local y Euler angle, keeping x and z.
    /// </summary>
    void ChangeCharacterRotation(GameObject template, float yRot) {
        // localEulerAngles is likewise copied, changed and written back.
        Vector3 postemp = template.transform.localEulerAngles;
        postemp.y = yRot;
        template.transform.localEulerAngles = postemp;
    }
}
