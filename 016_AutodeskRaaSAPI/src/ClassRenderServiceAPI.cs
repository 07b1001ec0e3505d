/*
 * Builds render job descriptions and turns them into JSON for the render service. CreateJob fills
 * a JobParams from loose arguments. The two wrapping CreateRenderInput overloads put one job or a
 * list of jobs into the given RenderScene, attach that scene and the user to a new RenderInput,
 * and pass it to the serializing overload, which returns JavaScriptSerializer text or throws
 * RaaSException. The enums below list the names that several JobParams string properties parse on
 * set.
 */
using System;
using System.Collections.Generic;
using System.Web.Script.Serialization;
using Autodesk.RaaS.API.Exceptions;

namespace Autodesk.RaaS.API
{
    public class RenderServiceAPI
    {
        /// <summary>
        /// The setting, imgFormat and renderType strings go through parsing setters: imgFormat and
        /// renderType must name a RenderOutputFormat or WorkType value in any case or Enum.Parse
        /// throws, a null setting throws at ToLower, and a preset setting name rewrites the quality
        /// fields. The job keeps the storage reference it is given, so later changes to st show in
        /// the job.
        /// </summary>
        public static JobParams CreateJob(string desc, string scene, int width, int height,
                                       string setting, string destFile, string imgFormat,
                                       string camera, string gallery, string renderType, ref ResultStorage st)
        {
            JobParams j = new JobParams();
            j.Name = desc;
            j.Scene = scene;
            j.RenderResolutionX = width;
            j.RenderResolutionY = height;
            j.RenderSettingName = setting;
            j.ResultFileName = destFile;
            j.GroupId = gallery;
            // Every job built here gets RapidRT_PR, stored through its name string and the parsing
            // setter.
            j.RenderKernel = RenderKernelType.RapidRT_PR.ToString();
            j.RenderImageFormat = imgFormat;
            j.RenderCameraName = camera;
            j.TypeString = renderType;
            j.IsRenderProgressive = true;
            j.Storage = st;
            return j;
        }
        /// <summary>
        /// Serializes public properties, so enum-backed JobParams fields appear as their name
        /// strings.
        /// </summary>
        public static string CreateRenderInput(RenderInput input)
        {
            try
            {
                JavaScriptSerializer serializer = new JavaScriptSerializer();
                string s = serializer.Serialize(input);
                return s;
            }
            catch (InvalidOperationException ioe)
            {
                // Only these two serializer failures are turned into RaaSException, with the inner
                // message appended straight after the fixed prefix; any other exception type
                // passes through unchanged.
                throw new RaaSException("Render data could not be serialized." + ioe.Message);
            }
            catch (ArgumentException ae)
            {
                throw new RaaSException("Render data could not be serialized." + ae.Message);
            }
        }

        /// <summary>
        /// Changes the caller's scene: its Renderings list is replaced by a new list holding only
        /// job. The user object is stored by reference, not copied.
        /// </summary>
        public static string CreateRenderInput(string desc, User user, RenderScene scene, JobParams job)
        {
            RenderInput renderingInput = new RenderInput();
            renderingInput.Description = desc;
            renderingInput.UserInfo = user;
            renderingInput.UserInfo.UserID = user.UserID;
            renderingInput.UserInfo.Type = user.Type;

            scene.Renderings = new List<JobParams>();
            scene.Renderings.Add(job);
            renderingInput.Scenes = new List<RenderScene>();
            renderingInput.Scenes.Add(scene);

            return CreateRenderInput(renderingInput);
        }

        /// <summary>
        /// Same as the single-job overload, except that the scene keeps the caller's own jobs list,
        /// so changes to that list before serialization change the output, and a null list stays
        /// null.
        /// </summary>
        public static string CreateRenderInput(string desc, User user, RenderScene scene, List<JobParams> jobs)
        {
            RenderInput renderingInput = new RenderInput();
            renderingInput.Description = desc;
            renderingInput.UserInfo = user;
            renderingInput.UserInfo.UserID = user.UserID;
            renderingInput.UserInfo.Type = user.Type;
            scene.Renderings = jobs;
            renderingInput.Scenes = new List<RenderScene>();
            renderingInput.Scenes.Add(scene);

            return CreateRenderInput(renderingInput);
        }

    }

    /// <summary>
    /// JobParams.RenderImageFormat parses these names in any case, so "png" selects PNG.
    /// </summary>
    public enum RenderOutputFormat
    {
        PNG,
        JPEG,
        TIFF,
        Unknown,
    }

    /// <summary>
    /// JobParams.TypeString parses these names; CreateJob passes its renderType argument there.
    /// </summary>
    public enum WorkType
    {
        Neon,
        HS,
        HS_Thumb
    }

    /// <summary>
    /// Explicit values 2, 3 and 4; jobs carry the name string, not the number.
    /// </summary>
    public enum RenderKernelType
    {
        RapidRT_Native = 2,
        RapidRT_PR = 3,
        Unknown = 4,
    }

    /// <summary>
    /// Unknown is 0, so a default-initialized value reads as Unknown, and the members after it
    /// count up from 1.
    /// </summary>
    public enum RenderingStatus
    {
        Unknown = 0,
        Queued,
        InProgress,
        Complete,
        Canceled,
        Error,
        // The job states as the render service's query answers them (JobInfo.JobStatus); None: no job found.
        None,
        FINISHED,
        ERROR,
        CANCELLED
    }
}
