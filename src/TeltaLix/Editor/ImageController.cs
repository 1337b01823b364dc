/*
 * Resolves an account id with AGAPICache.GetAccID for each image write and returns false straight
 * away when it is not positive. Past that check, DeleteImage, UpdateImage and RestoreImage return
 * true whatever their BaseAgdata calls do, while AddImage returns AddImageA's result. The list
 * methods split images on ImageId, sending positive ids to the M calls and the rest to the A
 * calls. DeleteImage follows the M delete with AddImageD, and RestoreImage follows it with
 * DeleteImageD. TransEntity builds the ImageInfo from plan, group and image ids plus a name/value
 * map, setting the matching Is...Specified flag for each field it fills.
 */
using System;
using System.Collections.Generic;
using AGBaseEntity.Entity;
using NorraTor.Common;
using NorraTor.RENTETIX;
using AGBaseDao.agdata;

namespace TeltaLix.Editor
{
    /// <summary>
    /// Holds no fields; each method opens its own BaseAgdata, so instances carry no state between
    /// calls.
    /// </summary>
    public class ImageController
    {
        public ImageInfo TransEntity(long planId, long groupId, long imageId, Dictionary<string, string> values)
        {
            ImageInfo info = new ImageInfo { Src1 = planId, Src2 = groupId, ImageId = imageId };

            // A null map yields an entity with only the three ids set and every Is...Specified
            // flag at its default.
            if (values == null) return info;

            string proper;
            foreach (string key in values.Keys)
            {
                // Keys are lowered before matching, so case does not matter. Unknown keys are
                // skipped, and each matched key sets both the value and its Is...Specified flag.
                proper = key.ToLower();
                switch (proper)
                {
                    case "imgurl":
                        info.ImgUrl = values[key];
                        info.IsImgUrlSpecified = true;
                        break;
                    case "link":
                        info.Link = values[key];
                        info.IsLinkSpecified = true;
                        break;
                    case "status":
                        info.Status = values[key];
                        info.IsStatusSpecified = true;
                        break;
                    case "device":
                        int device;
                        // A non-numeric device still marks the field specified, with Device 0. The
                        // same holds for pause below: "x" gives Pause 0 with IsPauseSpecified
                        // true.
                        int.TryParse(values[key], out device);
                        info.Device = device;
                        info.IsDeviceSpecified = true;
                        break;
                    case "pause":
                        int pause;
                        int.TryParse(values[key], out pause);
                        info.Pause = pause;
                        info.IsPauseSpecified = true;
                        break;
                }
            }
            return info;
        }

        /// <summary>
        /// 添加图片
        /// </summary>
        /// <param name="mediaId">媒体ID</param>
        /// <param name="accountName">账户名</param>
        /// <param name="info">图片信息</param>
        /// <returns></returns>
        public bool AddImage(int mediaId, string accountName, ImageInfo info)
        {
            int accID = AGAPICache.GetAccID(mediaId, accountName);
            // Unlike the idea and keyword add methods, this one exits early with false. Otherwise
            // the result is AddImageA's, given a one-element list.
            if (accID <= 0) return false;

            BaseAgdata agData = new BaseAgdata(Const.DB_AGDATA, Const.DB_PASSWORD);

            return agData.AddImageA(accID, new List<ImageInfo> { info });
        }
        /// <summary>
        /// 删除图片
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="accountName"></param>
        /// <param name="infos"></param>
        /// <returns></returns>
        public bool DeleteImage(int mediaId, string accountName, List<ImageInfo> infos)
        {
            int accID = AGAPICache.GetAccID(mediaId, accountName);
            if (accID <= 0) return false;

            List<ImageInfo> yList = new List<ImageInfo>();
            List<ImageInfo> wList = new List<ImageInfo>();

            foreach (ImageInfo info in infos)
            {
                // ImageId, not a Src field, chooses the list: ImageId 5 goes to wList, while 0 or
                // a negative id goes to yList. A null infos throws here.
                if (info.ImageId > 0) wList.Add(info);
                else yList.Add(info);
            }

            BaseAgdata agData = new BaseAgdata(Const.DB_AGDATA, Const.DB_PASSWORD);

            if (yList.Count > 0) agData.DeleteImageA(accID, yList);
            // The M delete runs before AddImageD on the same list; with no try/catch, an exception
            // in the first stops the second.
            if (wList.Count > 0)
            {
                agData.DeleteImageM(accID, wList);
                agData.AddImageD(accID, wList);
            }

            // True for any resolved account, whatever the delete calls returned.
            return true;
        }
        /// <summary>
        /// 更新图片
        /// </summary>
        /// <param name="mediaId">媒体</param>
        /// <param name="accountName">账户名</param>
        /// <param name="infos">更新的图片信息</param>
        /// <returns></returns>
        public bool UpdateImage(int mediaId, string accountName, List<ImageInfo> infos)
        {
            int accID = AGAPICache.GetAccID(mediaId, accountName);
            if (accID <= 0) return false;

            List<ImageInfo> yList = new List<ImageInfo>();
            List<ImageInfo> wList = new List<ImageInfo>();

            foreach (ImageInfo info in infos)
            {
                if (info.ImageId > 0) wList.Add(info);
                else yList.Add(info);
            }

            BaseAgdata agData = new BaseAgdata(Const.DB_AGDATA, Const.DB_PASSWORD);

            // Update uses only the A and M calls, with no D step.
            if (yList.Count > 0) agData.UpdateImageA(accID, yList);
            if (wList.Count > 0) agData.UpdateImageM(accID, wList);

            return true;
        }
        /// <summary>
        /// 恢复图片
        /// </summary>
        /// <param name="mediaId"></param>
        /// <param name="accountName"></param>
        /// <param name="infos"></param>
        /// <returns></returns>
        public bool RestoreImage(int mediaId, string accountName, List<ImageInfo> infos)
        {
            int accID = AGAPICache.GetAccID(mediaId, accountName);
            if (accID <= 0) return false;

            List<ImageInfo> yList = new List<ImageInfo>();
            List<ImageInfo> wList = new List<ImageInfo>();

            foreach (ImageInfo info in infos)
            {
                if (info.ImageId > 0) wList.Add(info);
                else yList.Add(info);
            }

            BaseAgdata agData = new BaseAgdata(Const.DB_AGDATA, Const.DB_PASSWORD);

            if (yList.Count > 0) agData.DeleteImageA(accID, yList);
            // Restore differs from DeleteImage only here: DeleteImageD follows the M delete in
            // place of AddImageD.
            if (wList.Count > 0)
            {
                agData.DeleteImageM(accID, wList);
                agData.DeleteImageD(accID, wList);
            }

            return true;
        }
    }
}
